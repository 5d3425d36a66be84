/*
 * Counts down a label once a second from 10, so the first call shows 9. The tenth call reaches 0,
 * activates the web view object and stops the repeating call.
 */
using UnityEngine;
using UnityEngine.UI;
public class TopSceneManager : MonoBehaviour {

    public GameObject webview;
    public Text countDownText;
    private int countDown = 10;
	
    void Start()
    {
        InvokeRepeating("Show",1,1);
    }
	
	void Show () {
        countDown--;
        countDownText.text = "Show web view in " + countDown + "s";

        if (countDown == 0)
        {
            webview.SetActive(true);
            CancelInvoke();
        }
        
	}
}
