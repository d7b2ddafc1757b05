/*
 * Event payload carrying a name and input data, plus public OutData and Cancel fields that anyone
 * holding the instance can set.
 */
using System;

namespace Brimerel.TriPlusII.Definitions
{
  public class DataEventArgs : EventArgs
  {
    public string Name = "";
    public object Data = null;
    public object OutData = null;
    public bool Cancel = false;
    public DataEventArgs()
    {

    }
    public DataEventArgs(string name, object data)
    {
      Name = name;
      Data = data;
    }
  }
}
