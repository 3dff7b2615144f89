/*
 * The value-type tag each attribute wrapper passes to its base, such as xtByte or xtRefIdList
 * here.
 */
namespace XmlLib
{
	public enum XmlType
	{
		xtUndefined,
		xtString,
		xtByte,
		xtShort,
		xtInteger,
		xtLong,
		xtBase64Binary,
		xtHexBinary,
		xtBoolean,
		xtDateTime,
		xtFloat,
		xtDouble,
		xtUnsignedByte,
		xtUnsignedShort,
		xtUnsignedInt,
		xtUnsignedLong,
		xtId,
		xtRefId,
		xtRefIdList,
        xtDate,
        xtEnumeration,
        xtNCName,
        xtNCNameList
	}
}
