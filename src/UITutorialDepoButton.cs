/*
 * Loads scene 0 and then, once a MainMenu with a depo appears, calls its PlayButton.
 */
using UnityEngine;
using System.Collections;

public class UITutorialDepoButton : MonoBehaviour
{
    private UIWidget widget;
    // Use this for initialization
    void Start()
    {
        widget = GetComponent<UIWidget>();
    }

    void Update()
    {

    }
    /// <summary>
    /// StartCoroutine runs ToDepo up to its first yield before LoadLevel is called, so the object
    /// is already kept across the load.
    /// </summary>
    public void Click()
    {
        StartCoroutine(ToDepo());
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Detaches the object and makes it persistent so it survives the scene load. It then polls
    /// each frame until a MainMenu and its depo exist, calls PlayButton and destroys itself.
    /// </summary>
    IEnumerator ToDepo()
    {
        Debug.Log("going to depo");
        transform.SetParent(null);
        Destroy(widget);
        DontDestroyOnLoad(gameObject);
        if (Application.isLoadingLevel)
        {
            yield return null;
        }
        else
        {
            Debug.Log("finding mm");
            MainMenu mm = FindObjectOfType<MainMenu>();
            while (!mm)
            {
                mm = FindObjectOfType<MainMenu>();
                yield return null;
            }

            DepoController dc = mm.depo;
            Debug.Log("finding dc");
            while (!dc)
            {
                dc = mm.depo;
                yield return null;
            }


            if (mm && mm.depo)
            {
                Debug.Log("depo loaded, going to garage");
                mm.PlayButton();
                Destroy(gameObject);
            }
            else
                yield return null;
        }
    }
}
