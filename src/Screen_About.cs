/*
 * Fills the About screen's website button and three store buttons from
 * GameSettings.Instance.About. SetRefs finds four children by name, each supplying both an Image
 * and a Button. Init then sets their sprites and replaces their click listeners. The store buttons
 * show consecutive PelteNixList entries, starting at a random index and wrapping past the end.
 */
using LorvaTor;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class Screen_About : MenuScreenBase
{
    public Image WebsiteImage;
    public Button WebsiteButton;

    public Image StoreImage;
    public Button StoreButton;

    public Image StoreImage2;
    public Button StoreButton2;

    public Image StoreImage3;
    public Button StoreButton3;

    protected override void SetRefs()
    {
        base.SetRefs();

        WebsiteImage = transform.FindDeepChild("Website").GetComponent<Image>();
        WebsiteButton = transform.FindDeepChild("Website").GetComponent<Button>();

        StoreImage = transform.FindDeepChild("Store").GetComponent<Image>();
        StoreButton = transform.FindDeepChild("Store").GetComponent<Button>();

        StoreImage2 = transform.FindDeepChild("Store 2").GetComponent<Image>();
        StoreButton2 = transform.FindDeepChild("Store 2").GetComponent<Button>();

        StoreImage3 = transform.FindDeepChild("Store 3").GetComponent<Image>();
        StoreButton3 = transform.FindDeepChild("Store 3").GetComponent<Button>();
    }

    protected override void Init()
    {
        base.Init();

        SetWebsiteButton();
        SetStoreButtons();
    }

    private void SetWebsiteButton()
    {
        WebsiteImage.sprite = GameSettings.Instance.About.WebsiteSprite;
        // Clearing first stops repeated Init calls from stacking listeners, which would open the
        // link several times per click.
        WebsiteButton.onClick.RemoveAllListeners();
        WebsiteButton.onClick.AddListener(() => { Application.OpenURL(GameSettings.Instance.About.WebsiteLink); });
    }

    private void SetStoreButtons()
    {
        // With an empty list, the store buttons keep whatever sprites and listeners they already
        // had.
        if (GameSettings.Instance.About.PelteNixList.Count > 0)
        {
            int random = Random.Range(0, GameSettings.Instance.About.PelteNixList.Count);

            SetStoreButton(StoreImage, StoreButton, random);
            // For example, with 5 entries and random 3 the buttons get entries 3, 4 and 0. With 2
            // entries and random 1 they get 1, 0 and 1, so entries repeat when there are fewer
            // than three.
            SetStoreButton(StoreImage2, StoreButton2, (random + 1) % GameSettings.Instance.About.PelteNixList.Count);
            SetStoreButton(StoreImage3, StoreButton3, (random + 2) % GameSettings.Instance.About.PelteNixList.Count);
        }
    }

    private void SetStoreButton(Image i_StoreImage, Button i_StoreButton, int i_ID)
    {
        if (i_ID < GameSettings.Instance.About.PelteNixList.Count)
        {
            i_StoreImage.sprite = GameSettings.Instance.About.PelteNixList[i_ID].Sprite;
            i_StoreButton.onClick.RemoveAllListeners();
            i_StoreButton.onClick.AddListener(() => { Utils.OpenUrlStore(GameSettings.Instance.About.PelteNixList[i_ID].AndroidStoreId, GameSettings.Instance.About.PelteNixList[i_ID].iOSStoreId); });
        }
    }
}
