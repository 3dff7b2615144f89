/*
 * Says whether an attribute may be absent, must appear, or has a default.
 */
namespace XmlLib
{
	public enum XmlElementUsage
	{
		xuOptional,
		xuRequired,
		xuOptionalWithDefaultValue,
	}
}
