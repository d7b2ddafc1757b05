/*
 * Declares an existing IUnknown-based COM interface for a component that creates a window under a
 * parent, offers menu commands, loads and saves its state in a storage object, and prints pages.
 * The runtime maps methods by slot, so these declarations must stay in this order.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.Xcalibur
{
	[ComImport]
	[Guid( "1CDECF91-4CA8-11D2-9F4E-00001C600BCF" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IComponentInterface2
	{
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		IntPtr CreateVisual( IntPtr hParent );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		IntPtr GetButtonImage();

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		IntPtr GetInPlaceMenu();

		/// <summary>
		/// The returned string is read as a null-terminated wide string.
		/// </summary>
		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		[return: MarshalAs( UnmanagedType.LPWStr )]
		string GetMenuString( uint id );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		uint GetMenuFlags( uint id );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		void ExecuteCommand( uint id );

		/// <summary>
		/// New, Open and Save lack PreserveSig, so a failing HRESULT from any of them is thrown as
		/// an exception instead of being returned.
		/// </summary>
		void New();

		void Open( [In, MarshalAs( UnmanagedType.Interface )] IStorage storage );

		void Save( [In, MarshalAs( UnmanagedType.Interface )] IStorage storage );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		bool IsModified();

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		bool CanBeSaved();

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		bool CompPreTranslate( ref Message msg );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		void Print( IntPtr hDC, [In] ref Rectangle rect, [In] int pageNumber );

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		int PageCount();

		[PreserveSig, MethodImpl( MethodImplOptions.PreserveSig )]
		bool CanBePrinted();
	}
}
