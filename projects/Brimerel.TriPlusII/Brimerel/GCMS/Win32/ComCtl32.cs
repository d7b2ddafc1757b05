using System;
using System.Runtime.InteropServices;

namespace Brimerel.GCMS.Win32
{
  /// <summary>
  /// Holds P/Invoke declarations for comctl32. The handles they return are unmanaged and must be
  /// freed by the caller.
  /// </summary>
  public static class ComCtl32
  {
    #region API Classes

    /// <summary>
    /// Win32 class names used to find or create common controls.
    /// </summary>
    public static class WindowClass
    {
      /// <summary>
      /// Win32 Class.
      /// Class atom = 0x888C
      /// </summary>
      public const String Header = "SysHeader32";

      /// <summary>
      /// Win32 Class.
      /// Class atom = 0x8C3C
      /// </summary>
      public const String IPAddress = "SysIPAddress32";
    }

    #endregion

    /// <summary>
    /// Shared by most imports. ImageList_Add spells the same DLL name literally.
    /// </summary>
    private const string DLLName = "comctl32.dll";

    // Image Lists
    #region Image Lists

    [Flags]
    public enum ImageListType
    {
      /// <summary>
      /// Color is 0, so OR-ing it in changes nothing. The bit depth comes from the Color4 to
      /// Color32 values.
      /// </summary>
      Mask = 0x00000001,
      Color = 0x00000000,
      ColorDDB = 0x000000FE,
      Color4 = 0x00000004,
      Color8 = 0x00000008,
      Color16 = 0x00000010,
      Color24 = 0x00000018,
      Color32 = 0x00000020,
      Mirror = 0x00002000,
      PerItemMirror = 0x00008000,
      OriginalSize = 0x00010000
    }

    /// <summary>
    /// ImageList_Create
    /// </summary>
    /// <param name="cx"></param>
    /// <param name="cy"></param>
    /// <param name="flags"></param>
    /// <param name="cInitial"></param>
    /// <param name="cGrow"></param>
    /// <returns></returns>
    [DllImport(DLLName)]
    public static extern System.IntPtr ImageList_Create(Int32 cx, Int32 cy, ImageListType flags, Int32 cInitial, Int32 cGrow);

    /// <summary>
    /// ImageList_Destroy
    /// </summary>
    /// <param name="himl"></param>
    /// <returns></returns>
    [DllImport(DLLName)]
    public static extern Boolean ImageList_Destroy(System.IntPtr himl);

    /// <summary>
    /// Returns the number of images contained in an image list.
    /// </summary>
    /// <param name="himl"></param>
    ///  Type: HIMAGELIST Handle to the image list.
    /// <returns>Type: int. If successful, the return value is the number of images contained in the image list. 
    /// Otherwise, the return value is 0, which can also indicate 0 images or that <paramref name="himl"/> is not a valid HIMAGELIST handle. 
    /// To get extended error information, call GetLastError.</returns>
    [DllImport(DLLName)]
    public static extern Int32 ImageList_GetImageCount(System.IntPtr himl);

    /// <summary>
    /// Resizes an image list.
    /// </summary>
    /// <param name="himl"></param>
    ///  Type: HIMAGELIST Handle to the image list to be resized.
    /// <param name="uNewCount"></param>
    ///  Type: UINT New size of the image list.
    /// <returns>Type: BOOL Returns TRUE if the image list is successfully resized or FALSE otherwise. 
    /// To get extended error information, call GetLastError.</returns>
    [DllImport(DLLName)]
    public static extern Boolean ImageList_SetImageCount(System.IntPtr himl, UInt32 uNewCount);

    /// <summary>
    /// Returns the index of the first new image, or -1 on failure.
    /// </summary>
    [DllImport("comctl32.dll")]
    public static extern Int32 ImageList_Add(System.IntPtr himl, System.IntPtr hbmImage, System.IntPtr hbmMask); 

    #endregion
  }
}
