/*
 * Builds one of three record structs from command-line arguments, sets its public fields by
 * reflection from name=value pairs, copies it to unmanaged memory and back, and prints each field
 * at its native offset. Unknown kinds or field names go to standard error with exit code 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using SterlingLib;

// Plays the native side: fills one record, hands it over in unmanaged memory and reads it back as a caller does.
var kinds = new Dictionary<string, Type>
{
  ["order"] = typeof(structSTIOrderUpdate),
  ["position"] = typeof(structSTIPositionUpdate),
  ["quote"] = typeof(structSTIQuoteSnap),
};
string kind = args.Length > 0 ? args[0] : "";
if (!kinds.TryGetValue(kind, out Type type))
{
  Console.Error.WriteLine($"unknown record kind '{kind}': use order, position or quote");
  return 1;
}

// The struct is boxed, so each SetValue below changes this one boxed copy.
object record = Activator.CreateInstance(type);
foreach (string arg in args.Skip(1))
{
  string[] pair = arg.Split('=', 2);
  var field = type.GetField(pair[0]);
  if (field == null)
  {
    Console.Error.WriteLine($"{type.Name} has no field '{pair[0]}'");
    return 1;
  }
  // Invariant culture makes a value such as 12.5 parse the same on every locale.
  field.SetValue(record, Convert.ChangeType(pair.Last(), field.FieldType, CultureInfo.InvariantCulture));
}

int size = Marshal.SizeOf(type);
IntPtr native = Marshal.AllocHGlobal(size);
try
{
  Marshal.StructureToPtr(record, native, false);
  object back = Marshal.PtrToStructure(native, type);
  Console.WriteLine($"{type.Name} {size} bytes");
  foreach (var field in type.GetFields().OrderBy(f => Marshal.OffsetOf(type, f.Name).ToInt64()))
    Console.WriteLine($"{Marshal.OffsetOf(type, field.Name)} {field.Name} = {Convert.ToString(field.GetValue(back), CultureInfo.InvariantCulture)}");
  // Frees what StructureToPtr allocated for the fields before the block itself is freed.
  Marshal.DestroyStructure(native, type);
}
finally
{
  Marshal.FreeHGlobal(native);
}
return 0;
