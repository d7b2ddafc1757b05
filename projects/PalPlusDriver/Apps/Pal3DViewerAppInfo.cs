/*
 * Holds the fixed name string of the 3D viewer desktop app.
 */
namespace Telbezo.Palplus.Integration.Driver.Apps
{
   public static class Pal3DViewerAppInfo
   {
      public static readonly string Name = "3DViewerDesktop";
   }
}
