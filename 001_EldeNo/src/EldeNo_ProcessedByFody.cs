/*
 * Marker class holding the Fody version that processed this assembly.
 */
#pragma warning disable 1591

internal class EldeNo_ProcessedByFody {
    internal const string FodyVersion = "6.6.0.0";
}

#pragma warning restore 1591
