/*
 * Exposes this assembly's build metadata (name, build configuration, version strings, prerelease
 * flags and source-control commit) as internal members, so code inside the assembly can read them
 * without reflection.
 */
#pragma warning disable
[global::System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.9.50.28654")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    internal const string AssemblyConfiguration = "Release";
    internal const string AssemblyName = "Telvonex.Promun.DI";
    internal const string AssemblyFileVersion = "0.2.606.37681";
    internal const string AssemblyInformationalVersion = "0.2.606-preview+933183847b";
    internal const string AssemblyTitle = "Telvonex.Promun.DI";
    internal const string AssemblyVersion = "0.2.0.0";
    internal const string GitCommitId = "933183847bfc3573eeb4570e752495e0c580ff67";
    internal const bool IsPrerelease = true;
    internal const bool IsPublicRelease = true;
    internal const string RootNamespace = "Telvonex.Promun.DI";
    /// <summary>
    /// These are static readonly rather than const because C# constants cannot be of type DateTime;
    /// each is built from a tick count and marked as UTC.
    /// </summary>
    internal static readonly global::System.DateTime GitCommitAuthorDate = new global::System.DateTime(639276876510000000L, global::System.DateTimeKind.Utc);
    internal static readonly global::System.DateTime GitCommitDate = new global::System.DateTime(639276876510000000L, global::System.DateTimeKind.Utc);
}
