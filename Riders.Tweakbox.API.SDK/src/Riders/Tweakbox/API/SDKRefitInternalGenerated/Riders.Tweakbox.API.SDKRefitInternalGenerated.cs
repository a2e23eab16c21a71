namespace Riders.Tweakbox.API.SDKRefitInternalGenerated {
    /// <summary>
    /// Marks the checked-in generated classes so that a linker keeps them.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class)]
    internal sealed class PreserveAttribute : global::System.Attribute {
    }
}
