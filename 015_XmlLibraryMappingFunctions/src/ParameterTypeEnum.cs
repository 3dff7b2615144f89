/*
 * Parameter value kinds with explicit codes, so each code survives reordering of members.
 */
namespace XmlLibraryMappingFunctions
{
    public enum ParameterTypeEnum
    {
        String = 0, 
        Enum = 1,
        Boolean = 2,
        Integer = 3, 
        Double = 4,
        Color = 5,
        MaxInteger = 6,
        MinInteger = 7,
        Time = 8
    }
}
