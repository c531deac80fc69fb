using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die aktuelle Zeile eines Readers in ein neues Element: jede Spalte, die nicht NULL ist, in die Eigenschaft ihres Namens.
    /// </summary>
    internal static class Zeilenleser
    {
        internal static T Lies<T>(IDataRecord reader, IDictionary<string, PropertyInfo> eigenschaften) where T : new()
        {
            var element = new T();
            for (var i = 0; i < reader.FieldCount; i++)
            {
                var wert = reader[i];
                if (wert == DBNull.Value || !eigenschaften.TryGetValue(reader.GetName(i), out var spalte))
                {
                    continue;
                }
                var typ = Nullable.GetUnderlyingType(spalte.PropertyType) ?? spalte.PropertyType;
                spalte.SetValue(element, typ.IsEnum ? Enum.ToObject(typ, wert) : Convert.ChangeType(wert, typ, CultureInfo.InvariantCulture));
            }
            return element;
        }
    }
}
