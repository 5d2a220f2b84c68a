/*
 * Puts the country, area, region and town handlers of a Settings form into an ordered delegate
 * array stored on that form. ProcessLocations can then rerun the chain from any level downward.
 */
namespace IXTEREN.WareHouse.Settings
{
    public class selLocation
    {
        private Settings settings = null; //адрес объекта класса Settings
        public selLocation(Settings settings)
        {
            this.settings = settings;
            //массив делегатов для текущего объекта
            this.settings.locationsSequence = new Settings.selectLocation[4];
            //помещаем в массив ссылку на метод для каждого комбоБокса
            settings.locationCountry = new Settings.selectLocation(settings.cbCountry_Leave1);
            settings.locationArea = new Settings.selectLocation(settings.cbArea_Leave1);
            settings.locationRegion = new Settings.selectLocation(settings.cbRegion_Leave1);
            settings.locationTown = new Settings.selectLocation(settings.cbCity_Leave1);
            // The array index fixes the cascade order: country, area, region, town.
            settings.locationsSequence[0] = settings.locationCountry;
            settings.locationsSequence[1] = settings.locationArea;
            settings.locationsSequence[2] = settings.locationRegion;
            settings.locationsSequence[3] = settings.locationTown;
        }
        /// <summary>
        /// Runs the handlers from index i to the end. For example, i = 1 runs area, region and
        /// town. An i of 4 or more runs none, and a negative i throws IndexOutOfRangeException.
        /// </summary>
        public void ProcessLocations(int i)
        {
            while (i < settings.locationsSequence.Length)
            {
                settings.locationsSequence[i]();
                i++;
            }
        }
    }
}
