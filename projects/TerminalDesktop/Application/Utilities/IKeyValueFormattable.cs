/*
 * Extends IFormattable so that a single value chosen by key can be formatted.
 */
using System;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public interface IKeyValueFormattable : IFormattable
    {
        string FormatValue(string key, string format, IFormatProvider formatProvider);
    }
}
