/*
 * Picks one brand's privacy-policy link and button sprite when the object starts, then opens that
 * link whenever the attached Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class Privacy_EventHandler : MonoBehaviour
{
    /// <summary>
    /// Both arrays share indices per brand: 0 vital, 1 pelderix, 2 titan, 3 whiplash, 4 tgf.
    /// </summary>
    public string[] privacyLinks;
    public Sprite[] privacyImages;

    public string currentPrivacyLink;

    /// <summary>
    /// The flags are checked in this order and the first true one wins, so a link and sprite are
    /// assigned only when at least one flag is set.
    /// </summary>
    public bool vitalStore;
    public bool pelderixStore;
    public bool titanStore;
    public bool whiplashStore;
    public bool tgfStore;

    // Use this for initialization
    void Start()
    {
        // The handler reads currentPrivacyLink at click time, so it opens whatever value the brand
        // selection below leaves there.
        GetComponent<Button>().onClick.AddListener(privacyButton);

        if (vitalStore)
        {
            currentPrivacyLink = privacyLinks[0];
            GetComponent<Image>().sprite = privacyImages[0];
        }
        else if (pelderixStore)
        {
            currentPrivacyLink = privacyLinks[1];
            GetComponent<Image>().sprite = privacyImages[1];
        }
        else if (titanStore)
        {
            currentPrivacyLink = privacyLinks[2];
            GetComponent<Image>().sprite = privacyImages[2];
        }
        else if (whiplashStore)
        {
            currentPrivacyLink = privacyLinks[3];
            GetComponent<Image>().sprite = privacyImages[3];
        }
        else if (tgfStore)
        {
            currentPrivacyLink = privacyLinks[4];
            GetComponent<Image>().sprite = privacyImages[4];
        }

        if (GetComponent<Image>() != null)
        {
            // Resizes the Image to the chosen sprite's pixel size, so brand images of different
            // sizes keep their own dimensions.
            GetComponent<Image>().SetNativeSize();
        }
    }

    void privacyButton()
    {
        Application.OpenURL(currentPrivacyLink);
    }
}
