/*
 * Test screen that draws eight immediate-mode GUI buttons in a three-column grid. Each button
 * calls a method on the TwitterSNS singleton: post text with or without a link, post a screenshot
 * or a downloaded image, follow a user, log in, log out, or check login state. The image button
 * starts a coroutine that downloads the picture first and posts the bytes only if the download
 * succeeds. Escape quits the application.
 */
using UnityEngine;
using System.Collections;

public class TwitterSNSTest : MonoBehaviour {
    float _buttonWidth;
    float _buttonHeight = 60;

    void Start() {
        // Three columns plus four 10-pixel margins fit the shorter screen side. For example,
        // 800x480 gives (480 − 40) / 3 ≈ 146.7 px per button.
        _buttonWidth = ( Mathf.Min(Screen.height, Screen.width) - 40) / 3;
    }

    void OnGUI() {
        if (GUI.Button(new Rect(10, 10, _buttonWidth, _buttonHeight), "Post Message\n(Without Link)")) {
            // Random.value makes each test message's text different.
            TwitterSNS.Instance().PostMessage("This is a test message. (TEST MSGID: " + Random.value + ")");
        }
        // Column x positions are 10, 20 + w and 30 + 2w, so 10 px separate the buttons. Rows at y
        // 10, 80 and 150 are 60 px tall with 10 px gaps.
        if (GUI.Button(new Rect(20 + _buttonWidth, 10, _buttonWidth, _buttonHeight), "Post Message\n(With Link)")) {
            TwitterSNS.Instance().PostMessage("Cool unity3d plugins here. (TEST MSGID: " + Random.value +")", "http://www.neatplug.com");
        }
        if (GUI.Button(new Rect(30 + 2*_buttonWidth, 10, _buttonWidth, _buttonHeight), "Post ScreenShot")) {
            TwitterSNS.Instance().PostScreenShot("ScreenShot Description");
        }
        
        if (GUI.Button(new Rect(10, 80, _buttonWidth, _buttonHeight), "Post Image")) {
            StartCoroutine(LoadImageFromWeb("http://www.neatplug.com/img/neatplug-app-icon.png"));
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 80, _buttonWidth, _buttonHeight), "Follow User")) {
            TwitterSNS.Instance().FollowUser("neatplug");
        }
        if (GUI.Button(new Rect(30 + 2*_buttonWidth, 80, _buttonWidth, _buttonHeight), "Login")) {
            TwitterSNS.Instance().Login();
        }

        if (GUI.Button(new Rect(10, 150, _buttonWidth, _buttonHeight), "Logout")) {
            TwitterSNS.Instance().Logout();
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 150, _buttonWidth, _buttonHeight), "Is User Logged In?")) {
			// The login state is only written to the log, not shown on screen.
			Debug.Log("TwitterSNS.Instance().IsUserLoggedIn(): " + TwitterSNS.Instance().IsUserLoggedIn());
        }
    }
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // In Unity the Android back button is reported as Escape.
            Application.Quit();
        }
    }
    IEnumerator LoadImageFromWeb(string url) {
        WWW www = new WWW(url);
        // Suspends the coroutine until the download finishes, successfully or not.
        yield return www;
        if (www.error != null) {
            Debug.LogError(www.error);
            // On a failed download the error is logged and nothing is posted.
            yield break;
        }

        byte[] imgBytes = www.bytes;
        TwitterSNS.Instance().PostImage(imgBytes, "Image description");
    }
}
