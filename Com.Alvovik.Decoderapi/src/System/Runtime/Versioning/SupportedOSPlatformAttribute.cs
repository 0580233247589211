/*
 * Lets code mark members with the operating system platforms they support.
 */
namespace System.Runtime.Versioning
{
    /// <summary>
    /// Conditional("NEVER") drops every use of the attribute unless NEVER is defined.
    /// </summary>
    [Diagnostics.Conditional("NEVER")]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event, AllowMultiple = true, Inherited = false)]
    internal sealed class SupportedOSPlatformAttribute : Attribute
    {
        public SupportedOSPlatformAttribute(string platformName) { }
    }
}
