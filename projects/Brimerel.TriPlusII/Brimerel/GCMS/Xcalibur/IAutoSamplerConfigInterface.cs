/*
 * Declares an existing COM interface for tray layouts and vial positions. Each method returns its
 * raw status, so callers must test it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Brimerel.GCMS.Xcalibur
{
	[ComImport]
	[Guid( "4E097403-BCF6-11D1-A3FF-0000C0B58EF5" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IAutoSamplerConfigInterface
	{
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint GetTrayInformation2( [In, Out] ref string strTrayName, [In] string strVial, [Out] out int nVialsPerTrayX,
			[Out] out int nVialsPerTrayY, [Out] out int nTrayShape );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint GetNextTray( [In] string strCurrTrayName, [In, Out] ref string strVial, [In, Out] ref string strTrayName );

		/// <summary>
		/// The flag picks the direction. All four values go in and out, so names or indexes can be
		/// either input or result.
		/// </summary>
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint ConvertVialPosition( [In] bool bPosToIndex, [In, Out] ref string strTrayName, [In, Out] ref string strVial,
			[In, Out] ref int nTrayIndex, [In, Out] ref int nVialIndex );
	}
}
