/*
 * Maps a section's active flag to its name text colour by giving the bool-to-colour base the
 * active and inactive text colours.
 */
using WaiterAndroid.UI.Converters.ColorConverters;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public class ActiveSectionToTextColorConverter : BoolToColorConverter
    {
        public ActiveSectionToTextColorConverter()
            : base(Resource.Color.section_name_text_active,
                   Resource.Color.section_name_text_inactive)
        {
        }
    }
}
