/*
 * Creates the shared data assets that the other builders read. It sets the app data class and adds
 * the tweaks addon, then fills the public Cars, CarClasses, CarColors and SpawnLocations fields
 * with one entry per enum value. Every later builder that reads these fields needs BuildAssets to
 * have run first, since until then they hold null.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Config;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using GameLibrary.Gameplay.Tweaks.Addons.Config;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        public static AvailableCars Cars;
        public static AvailableCarClasses CarClasses;
        public static AvailableCarColors CarColors;
        public static AvailableSpawnLocations SpawnLocations;

        /// <summary>
        /// The game's settings class, the tweaks addon and the assets of cars, classes, paints
        /// and zones.
        /// </summary>
        static partial void BuildAssets()
        {
            App.AppDataClass = typeof(ECDS2017AppConfig).FullName;
            TweaksBackendAddonConfig l_tweaks = Asset<TweaksBackendAddonConfig>("TweaksConfig");
            l_tweaks.TweaksFile = "Tweaks/ECDS2017Tweaks";
            l_tweaks.DataClass = typeof(ECDS2017TweaksData).FullName;
            App.AddonConfigs.Add(l_tweaks);

            // This array is indexed by each car's integer enum value, so it needs an entry for
            // every CarType value; a value past the end throws IndexOutOfRangeException.
            CarColorType[] l_stockColors = { CarColorType.RED, CarColorType.YELLOW, CarColorType.BLUE, CarColorType.BLACK };
            Cars = Asset<AvailableCars>("AvailableCars");
            // Enum.GetValues returns the values sorted by value, so Cars.Cars follows the enum's
            // order. The drive and garage levels later build one model per entry in this same
            // order.
            Cars.Cars = System.Enum.GetValues<CarType>().Select(_car =>
            {
                CarInfo l_car = Asset<CarInfo>(_car.ToString());
                l_car.CarType = _car;
                l_car.CarSprite = Sprite("Car " + _car);
                l_car.StockColor = l_stockColors[(int)_car];
                return l_car;
            }).ToArray();

            CarClasses = Asset<AvailableCarClasses>("AvailableCarClasses");
            CarClasses.Sprites = System.Enum.GetValues<CarClassType>().Select(_class => Sprite("Class " + _class)).ToArray();

            // This table is looked up by (int)_id, so each slot belongs to the CarColorType member
            // with that integer value, not to a colour name.
            Color[] l_colors = { Color.red, new Color(0f, 0f, 1f), Color.black, new Color(1f, 0.92f, 0.016f) };
            CarColors = Asset<AvailableCarColors>("AvailableCarColors");
            CarColors.Colors = System.Enum.GetValues<CarColorType>().Select(_id =>
            {
                CarColor l_color = Asset<CarColor>(_id.ToString());
                l_color.Id = _id;
                l_color.Color = l_colors[(int)_id];
                return l_color;
            }).ToList();

            // LocationName comes from this table by the zone's integer value, and the drive level
            // later names each zone area after it.
            string[] l_zoneNames = { "Downtown", "Harbour", "Canyon" };
            SpawnLocations = Asset<AvailableSpawnLocations>("AvailableSpawnLocations");
            SpawnLocations.Locations = System.Enum.GetValues<ZoneType>().Select(_zone =>
            {
                SpawnLocation l_location = Asset<SpawnLocation>(_zone.ToString());
                l_location.ZoneId = _zone;
                l_location.LocationTranslationID = "STR_ZONE_" + _zone;
                l_location.LocationName = l_zoneNames[(int)_zone];
                l_location.IconSprite = Sprite("Icon " + _zone);
                l_location.MapSprite = Sprite("Map " + _zone);
                l_location.LocationSprite = Sprite("Location " + _zone);
                l_location.LogoSprite = Sprite("Logo " + _zone);
                l_location.LogoBackgroundColor = Color.gray;
                return l_location;
            }).ToArray();
        }
    }
}
