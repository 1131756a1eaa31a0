using GameLibrary.Core.UI.Windows.ViewController;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    /// <summary>
    /// A base class holding data for all dialog popup windows.
    /// </summary>
    public class DialogPopupWindowViewController : PopupWindowViewController
    {
        /* ----------- REFERENCES OF THE UI ------------- */

        /* The Warning Title Icon - UE Component (Warning Title Icon in the Dialog Popup View) */
        public Image WarningTitleIcon;

        /* The normal Title Label - UE Component (Title Label in the Dialog Popup View) */
        public TMP_Text TitleLabel;

        /* The red Title Label - UE Component (Title Label in the Dialog Popup View) */
        public TMP_Text TitleRedLabel;

        /* The normal SubTitle Label - UE Component (SubTitle Label in the Dialog Popup View) */
        public TMP_Text SubTitleLabel;

        /* The red SubTitle Label - UE Component (SubTitle Label in the Dialog Popup View) */
        public TMP_Text SubTitleRedLabel;

        /* The normal Message Label - UE Component (Message Label in the Dialog Popup View) */
        public TMP_Text MessageLabel;

        /* The red Message Label - UE Component (Message Label in the Dialog Popup View) */
        public TMP_Text MessageRedLabel;

        /* The Right Label - UE Component (Label in the bottom right of the Dialog Popup View) */
        public TMP_Text RightImage;


        [Header("Variant 1 - 1 Orange Button")]

        /* The Option1 GO - UE Component (ECDS2017_DialogPopupVariant1_4x3) */
        public GameObject Option1GO;

        /* The orange button Label - UE Component (Text under the orange button in the Dialog Popup Variant1 Option2 View) */
        public TMP_Text Option1OrangeButtonLabel;



        [Header("Variant 2 - 2 Normal/Orange Buttons")]

        /* The Option2 GO - UE Component (ECDS2017_DialogPopupVariant2_4x3) */
        public GameObject Option2GO;

        /* The normal button Label - UE Component (Text under the normal button in the Dialog Popup Variant2 Option3 View) */
        public TMP_Text Option2NormalButtonLabel;

        /* The orange button Label - UE Component (Text under the orange button in the Dialog Popup Variant2 Option3 View) */
        public TMP_Text Option2OrangeButtonLabel;



        [Header("Variant 3 - 2 Normal/Normal Buttons")]

        /* The Option3 GO - UE Component (ECDS2017_DialogPopupVariant3_4x3 */
        public GameObject Option3GO;

        /* The normal left button Label - UE Component (Left Text under the normal button in the Dialog Popup Variant3 Option4 View */
        public TMP_Text Option3LeftButtonLabel;

        /* The normal right button Label - UE Component (Right Text under the normal button in the Dialog Popup Variant3 Option4 View */
        public TMP_Text Option3RightButtonLabel;



        /* (non-Javadoc)
         * @see GameLibrary.Core.UI.Windows.ViewController.PopupWindowViewController#OnPreShow()
         */
        protected override void OnPreShow(bool _forward)
        {
            base.OnPreShow(_forward);

            // Setup popup UI with the given configuration class
            if (Configuration != null)
            {
                DialogPopupBaseWindowViewConfiguration conf = Configuration as DialogPopupBaseWindowViewConfiguration;

                // Setup warning icon
                WarningTitleIcon.gameObject.SetActive(conf.ShowWarningIcon);

                // Setup brownish/red title
                TitleLabel.gameObject.SetActive(!conf.IsTitleRed);
                TitleLabel.text = conf.Title;
                TitleRedLabel.gameObject.SetActive(conf.IsTitleRed);
                TitleRedLabel.text = conf.Title;

                // Setup brownish/red subtitle
                SubTitleLabel.gameObject.SetActive(!conf.IsSubTitleRed);
                SubTitleLabel.text = conf.SubTitle;
                SubTitleRedLabel.gameObject.SetActive(conf.IsSubTitleRed);
                SubTitleRedLabel.text = conf.SubTitle;

                // Setup brownish/red message
                MessageLabel.text = conf.Message;
                MessageLabel.gameObject.SetActive(!conf.IsMessageRed);
                MessageRedLabel.text = conf.Message;
                MessageRedLabel.gameObject.SetActive(conf.IsMessageRed);

                // Setup right image
                RightImage.text = conf.RightImage;

                // Case: 1 - Orange Button
                if (conf is DialogPopupVariant1WindowViewConfiguration)
                {
                    Option1GO.SetActive(true);
                    Option2GO.SetActive(false);
                    Option3GO.SetActive(false);

                    this.Option1OrangeButtonLabel.text = (conf as DialogPopupVariant1WindowViewConfiguration).ButtonText;
                }
                // Case: 2 - Normal/Orange Buttons
                else if (conf is DialogPopupVariant2WindowViewConfiguration)
                {
                    Option1GO.SetActive(false);
                    Option2GO.SetActive(true);
                    Option3GO.SetActive(false);

                    DialogPopupVariant2WindowViewConfiguration conf2 = conf as DialogPopupVariant2WindowViewConfiguration;
                    this.Option2NormalButtonLabel.text = conf2.NormalButtonText;
                    this.Option2OrangeButtonLabel.text = conf2.OrangeButtonText;
                }
                // Case: 3 - Normal/Normal Buttons
                else if (conf is DialogPopupVariant3WindowViewConfiguration)
                {
                    Option1GO.SetActive(false);
                    Option2GO.SetActive(false);
                    Option3GO.SetActive(true);

                    DialogPopupVariant3WindowViewConfiguration conf3 = conf as DialogPopupVariant3WindowViewConfiguration;
                    this.Option3LeftButtonLabel.text = conf3.NormalLeftButtonText;
                    this.Option3RightButtonLabel.text = conf3.NormalRightButtonText;
                }
            }
        }

        /* Handler method called when any CLOSE button is clicked */
        public void CloseButtonClickEventHandler()
        {
            DialogPopupBaseWindowViewConfiguration.ClickEvent eventHandler = (Configuration as DialogPopupBaseWindowViewConfiguration).OnCloseButtonClickEvent;
            if (eventHandler != null)
            {
                eventHandler.Invoke();
            }
            else
            {
#if UNITY_EDITOR
                Debug.LogError("[Cancel click event not set by the view]");
#endif
            }
        }

        /* Handler method called when 1 Orange button Option1 is clicked */
        public void Option1ButtonClickEventHandler()
        {
            DialogPopupBaseWindowViewConfiguration.ClickEvent eventHandler = (Configuration as DialogPopupVariant1WindowViewConfiguration).OnButtonClickEvent;
            if (eventHandler != null)
            {
                eventHandler.Invoke();
            }
            else
            {
#if UNITY_EDITOR
                Debug.LogError("[Option 1 click event not set by the view]");
#endif
            }
        }

        /* Handler method called when the Normal button in Option2 is clicked */
        public void Option2NormalButtonClickEventHandler()
        {
            DialogPopupBaseWindowViewConfiguration.ClickEvent eventHandler = (Configuration as DialogPopupVariant2WindowViewConfiguration).OnNormalButtonClickEvent;
            if (eventHandler != null)
            {
                eventHandler.Invoke();
            }
            else
            {
#if UNITY_EDITOR
                Debug.LogError("[Normal button Option 2 click event not set by the view]");
#endif
            }
        }

        /* Handler method called when the Orange button in Option2 is clicked */
        public void Option2OrangeButtonClickEventHandler()
        {
            DialogPopupBaseWindowViewConfiguration.ClickEvent eventHandler = (Configuration as DialogPopupVariant2WindowViewConfiguration).OnOrangeButtonClickEvent;
            if (eventHandler != null)
            {
                eventHandler.Invoke();
            }
            else
            {
#if UNITY_EDITOR
                Debug.LogError("[Orange button Option 2 click event not set by the view]");
#endif
            }
        }

        /* Handler method called when the Left button in Option3 is clicked */
        public void Option3LeftButtonClickEventHandler()
        {
            DialogPopupBaseWindowViewConfiguration.ClickEvent eventHandler = (Configuration as DialogPopupVariant3WindowViewConfiguration).OnLeftButtonClickEvent;
            if (eventHandler != null)
            {
                eventHandler.Invoke();
            }
            else
            {
#if UNITY_EDITOR
                Debug.LogError("[Normal button Option 3 L click event not set by the view]");
#endif
            }
        }
        
        /* Handler method called when the Right button in Option3 is clicked */
        public void Option3RightButtonClickEventHandler()
        {
            DialogPopupBaseWindowViewConfiguration.ClickEvent eventHandler = (Configuration as DialogPopupVariant3WindowViewConfiguration).OnRightButtonClickEvent;
            if (eventHandler != null)
            {
                eventHandler.Invoke();
            }
            else
            {
#if UNITY_EDITOR
                Debug.LogError("[Normal button Option 3 R click event not set by the view]");
#endif
            }
        }
        
    }
}
