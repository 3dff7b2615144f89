namespace XmlLibraryMappingFunctions
{
    /// <summary>
    /// Enthält verschiedene Werte für den LightFixtureType
    /// </summary>
    public enum LightFixtureType
    {
        /// <summary>
        /// Sonstiges
        /// </summary>
        Other = 0,

        /// <summary>
        /// Lichtpunkt (Beleuchtung)
        /// </summary>
        LightPoint = 1,

        /// <summary>
        /// Helligkeitssensor
        /// </summary>
        BrightnessSensor = 2
    }
}
