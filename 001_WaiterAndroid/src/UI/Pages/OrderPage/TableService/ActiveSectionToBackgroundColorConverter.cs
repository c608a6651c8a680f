/*
 * Maps a section's active flag to its name background colour by giving the shared bool-to-colour
 * base the active colour first and the inactive one second.
 */
using WaiterAndroid.UI.Converters.ColorConverters;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public class ActiveSectionToBackgroundColorConverter : BoolToColorConverter
    {
        public ActiveSectionToBackgroundColorConverter()
            : base(Resource.Color.section_name_background_active,
                   Resource.Color.section_name_background_inactive)
        {
        }
    }
}
