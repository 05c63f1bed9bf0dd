/*
 * Holds a location string and a UfiKind telling how to open it; the kind defaults to
 * InstalledLocation.
 */
using System;

namespace wCoreX.IO
{
  public class Ufi
  {
    public Ufi(string ufiString, UfiKind ufiKind = UfiKind.InstalledLocation) { 
    this.Kind = ufiKind;
      this.String = ufiString;
    }
    public string String { get; set; }
    public UfiKind Kind { get; set; }
    public override string ToString() { return this.String; }
  }
}
