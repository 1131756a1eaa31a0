using System;
using System.Linq;
using System.Reflection;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Input.Model.Navigation;
using GameLibrary.Core.UI.Addons.Config;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds in code what the game's scenes and assets hold: the app with its addon configs, the
    /// UI with every window, the assets the windows point at and the levels.
    /// </summary>
    public static partial class Scene
    {
        public static GameApp App;
        public static UIBackendAddonConfig UIConfig;
        public static GameObject UIRoot;

        /// <summary>
        /// Builds the game, or the named demo ("replay-demo", "force-touch-demo").
        /// </summary>
        public static void Build(string _start = "")
        {
            Player.Reset();
            GameObject l_appObject = new GameObject("GameApp");
            l_appObject.SetActive(false);
            App = l_appObject.AddComponent<GameApp>();
            UIConfig = ScriptableObject.CreateInstance<UIBackendAddonConfig>();
            UIConfig.FirstWindow = WindowId.A00_Splash;
            App.AddonConfigs.Add(UIConfig);
            UIRoot = new GameObject("UI");
            UnityEngine.Object.DontDestroyOnLoad(UIRoot);
            if (_start == "replay-demo" || _start == "force-touch-demo")
            {
                BuildDemo(_start);
                return;
            }
            BuildAssets();
            BuildWindows();
            BuildGarage();
            BuildCarConfig();
            BuildRewards();
            BuildDrive();
            BuildRevenue();
            BuildAnalytics();
            l_appObject.SetActive(true);
        }

        static partial void BuildDemo(string _start);
        static partial void BuildAssets();
        static partial void BuildWindows();
        static partial void BuildGarage();
        static partial void BuildCarConfig();
        static partial void BuildDrive();
        static partial void BuildRewards();
        static partial void BuildRevenue();
        static partial void BuildAnalytics();

        /// <summary>
        /// Adds a window, named after its id, under the UI root and registers it.
        /// </summary>
        public static T AddWindow<T>(WindowId _id) where T : WindowViewController
        {
            GameObject l_window = AddChild(UIRoot, _id.ToString());
            l_window.SetActive(false);
            T l_view = l_window.AddComponent<T>();
            Fill(l_view);
            UIConfig.Windows.Add(new UIBackendAddonConfig.WindowEntry { Id = _id, View = l_view });
            return l_view;
        }

        /// <summary>
        /// Adds a button that opens the target window with the configuration, or goes back when
        /// the target is NONE.
        /// </summary>
        public static InputWindowNavigation AddNavigationButton(GameObject _parent, string _name, WindowId _target, WindowConfiguration _configuration = null)
        {
            GameObject l_button = AddChild(_parent, _name);
            InputWindowNavigation l_navigation = l_button.AddComponent<InputWindowNavigation>();
            l_navigation.Target = _target;
            l_navigation.WindowConfiguration = _configuration;
            l_button.AddComponent<Button>().onClick.AddListener(l_navigation.Navigate);
            return l_navigation;
        }

        public static GameObject AddChild(GameObject _parent, string _name)
        {
            GameObject l_child = new GameObject(_name);
            l_child.transform.SetParent(_parent.transform, false);
            return l_child;
        }

        /// <summary>
        /// Gives each null public field of a label, image, button, slider or object type a child
        /// object named after the field, holding that component.
        /// </summary>
        public static void Fill(Component _component)
        {
            foreach (FieldInfo l_field in _component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if ((l_field.GetValue(_component) as UnityEngine.Object) != null)
                {
                    continue;
                }
                Type l_type = l_field.FieldType;
                if (l_type == typeof(GameObject))
                {
                    l_field.SetValue(_component, AddChild(_component.gameObject, l_field.Name));
                }
                else if (l_type == typeof(Transform) || l_type == typeof(RectTransform))
                {
                    l_field.SetValue(_component, AddChild(_component.gameObject, l_field.Name).transform);
                }
                else if (new[] { typeof(TMP_Text), typeof(TextMeshProUGUI), typeof(Text), typeof(Image), typeof(RawImage), typeof(Button), typeof(Slider) }.Contains(l_type))
                {
                    l_field.SetValue(_component, AddChild(_component.gameObject, l_field.Name).AddComponent(l_type));
                }
            }
        }

        public static T Asset<T>(string _name) where T : ScriptableObject
        {
            T l_asset = ScriptableObject.CreateInstance<T>();
            l_asset.name = _name;
            return l_asset;
        }

        public static Sprite Sprite(string _name)
        {
            return new Sprite { name = _name };
        }

        /// <summary>
        /// Moves the objects (or the objects of the components) under the parent's object.
        /// </summary>
        public static void Under(UnityEngine.Object _parent, params UnityEngine.Object[] _children)
        {
            foreach (UnityEngine.Object l_child in _children)
            {
                TransformOf(l_child).SetParent(TransformOf(_parent), false);
            }
        }

        private static Transform TransformOf(UnityEngine.Object _object)
        {
            return _object is GameObject ? ((GameObject)_object).transform : ((Component)_object).transform;
        }
    }
}
