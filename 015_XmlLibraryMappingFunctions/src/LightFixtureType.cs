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
        BrightnessSensor = 2,
        EVG = 3,
        DALI = 4,
        DALI_Driver = 5,
        Strip = 6,
        ExtruderStrip = 7,
        LightSensor = 8,
        MovementSensor = 9,
        LIGHT_FIXTURE_TYPE_ARROW = 10
    }
}
