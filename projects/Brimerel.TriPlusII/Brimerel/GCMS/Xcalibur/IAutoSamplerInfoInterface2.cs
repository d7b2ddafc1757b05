/*
 * Declares an existing IUnknown-based COM interface, found by its GUID, for querying vials, trays
 * and injection volume limits. Calls bind by slot, so the methods must stay in the native
 * declaration order. Each method is marked PreserveSig, so a failing status arrives as the uint
 * result rather than as an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.Xcalibur
{
	[ComImport]
	[Guid( "4E097402-BCF6-11D1-A3FF-0000C0B58EF5" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IAutoSamplerInfoInterface2
	{
		/// <summary>
		/// UnmanagedType.Bool passes the flag as a 4-byte Win32 BOOL rather than the 2-byte
		/// VARIANT_BOOL used by default for COM interfaces.
		/// </summary>
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint ValidateVial( [In, MarshalAs( UnmanagedType.LPWStr )] string strVial,
			[In, MarshalAs( UnmanagedType.LPWStr )] string strTrayName,
			[In, MarshalAs( UnmanagedType.Bool )] bool bAcquisition );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint GetNextVial( [In, Out] ref string strNextVial, [In, MarshalAs( UnmanagedType.LPWStr )] string strCurrentVial,
			[In, MarshalAs( UnmanagedType.LPWStr )] string strTrayName );

		/// <summary>
		/// Both arrays arrive as SAFEARRAYs and the marshaler converts them to managed arrays.
		/// </summary>
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint GetTrayInformation( [Out, MarshalAs( UnmanagedType.SafeArray )]
			out string[] strTrayNames, [Out, MarshalAs( UnmanagedType.SafeArray )] out short[] nTraySizes,
			[Out] out short nDefaultTray );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint HasTrayDialog();

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint VisualizeList( [In] IntPtr hWndParent, [In] uint nOptions, [Out, MarshalAs( UnmanagedType.SafeArray )] out string[] strVials,
			[Out, MarshalAs( UnmanagedType.SafeArray )] out int[] nVialTypes, [In, Out] ref string strTrayName );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint ProvideInjectionVolumeLimits( [In, Out] ref double dLowerLimit, [In, Out] ref double dHigherLimit,
			[In, Out] ref short nPrecision, [In, Out] ref double dDefault );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint GetInjectionVolumeFromMethod ( [In, MarshalAs( UnmanagedType.Interface )] IStorage storage,
			[Out] out double dVolume );
	}
}
