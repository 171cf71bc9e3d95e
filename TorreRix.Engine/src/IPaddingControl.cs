/*
 * Padding as a PaddingAll string and four int sides. There is no XmlAttribute or DefaultValue
 * here, so the ShouldSerialize methods alone decide which sides are written.
 */
namespace TorreRix.Engine
{
	public interface IPaddingControl
	{
        string PaddingAll
        {
            get;
            set;
        }

	    int PaddingTop
	    {
	        get;
	        set;
	    }

	    int PaddingBottom
	    {
	        get;
	        set;
	    }

	    int PaddingLeft
	    {
	        get;
	        set;
	    }

	    int PaddingRight
	    {
	        get;
	        set;
	    }

	    bool ShouldSerializePaddingTop();
	    bool ShouldSerializePaddingRight();
	    bool ShouldSerializePaddingBottom();
	    bool ShouldSerializePaddingLeft();
    }
}
