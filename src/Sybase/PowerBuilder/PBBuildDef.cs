/*
 * Holds fixed build and version identifiers as static members. Only PBDllSuffix is a compile-time
 * const, so its value is copied into assemblies that use it, while the readonly fields are read at
 * run time.
 */
namespace Sybase.PowerBuilder
{
	public class PBBuildDef
	{

		public PBBuildDef()
		{
		}
#pragma warning disable 649
		public static readonly string BuildInternalID = "5006";
		public static readonly int MajorVersion = 12;
		public static readonly int MinorRevision = 5;
		public static readonly int FixesRevision = 2;
		public const string PBDllSuffix = "125";
		public static readonly string VersionName = "12.5.2";

		public static readonly string AssemblyVersionString = "12.5.0.0";
		public static readonly string PBPublicKeyToken = "598c7456a83d557a";


		public static readonly string PublicKeyToken = "598c7456a83d557a";
#pragma warning restore 649
		
	}

}
