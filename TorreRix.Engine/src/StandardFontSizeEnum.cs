/*
 * SmallFont and MediumFont both equal 9, so 9 maps back to either name.
 */
namespace TorreRix.Engine
{
    public enum StandardFontSizeEnum
    {
        SmallFont = 9,
        MediumFont = 9,
        BigFont = 11,
    }
}
