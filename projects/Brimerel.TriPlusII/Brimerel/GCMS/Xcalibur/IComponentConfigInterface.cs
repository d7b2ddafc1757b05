/*
 * Declares an existing COM interface for opening a configuration dialog under a parent window and
 * fetching a button image as an IntPtr.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Brimerel.GCMS.Xcalibur
{
	[ComImport]
	[Guid( "D634CBE0-57BD-11D1-B4E0-00AA003D3CB3" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IComponentConfigInterface
	{
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		int LaunchConfigDialog( IntPtr hParent );
		
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		IntPtr GetButtonImage();
	}
}
