/*
 * Event payload carrying one SampleIdentifier, supplied at construction and replaceable later
 * through the public setter.
 */
using System;
using Brimerel.TriPlusII.Services;

namespace Brimerel.TriPlusII.Definitions
{
  public class SampleEventArgs : EventArgs
  {
    public SampleEventArgs(SampleIdentifier sampleIdentifier)
    {
      SampleIdentifier = sampleIdentifier;
    }

    public SampleIdentifier SampleIdentifier { get; set; }
  }
}
