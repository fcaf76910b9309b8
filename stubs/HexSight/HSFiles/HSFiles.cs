// Stand-in for the HexSight control files (HSApplication.ocx and the other .ocx/.dll files of HexSight 5.1.2.51):
// Starter and the PatternEditor only check that they exist and read their product version, which this library
// carries in the comma form of the controls' version resource.
[assembly: System.Reflection.AssemblyInformationalVersion("5, 1, 2, 51 ")]
