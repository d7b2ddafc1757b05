using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.LocalTerminal;

// The terminal's own menu options and screens are registered like any extension: the terminal
// loads its own file with the extension libraries beside it (TerminalApplication.Start).
[assembly: ExtensionProvider("Core Terminal Extensions", typeof(CoreTerminalExtensionProvider))]

// The tests drive the screen models through the terminal's internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TerminalDesktop.Tests")]
