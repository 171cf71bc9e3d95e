/*
 * Description string, which IAutocompleteControl inherits.
 */
namespace TorreRix.Engine
{
    public interface IPlaceHolderControl
    {
        string Description
        {
            get;
            set;
        }
    }
}
