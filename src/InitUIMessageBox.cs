/*
 * One-button message box: Show activates it, sets the text and stores a callback, and a click runs
 * that callback and hides the box.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InitUIMessageBox : MonoBehaviour
{
    [SerializeField]
    private Text content;
    [SerializeField]
    private Button button;
    private Action callback;
    
	void Start () {
        button.onClick.AddListener(onclickbutton);
    }

    private void onclickbutton()
    {
        if (callback != null)
            callback();

        gameObject.SetActive(false);
    }

    public void Show(string content, Action action = null) {
        gameObject.SetActive(true);
        this.content.text = content;
        // Each Show replaces the previous callback; a null action makes the click only hide the
        // box.
        callback = action;
    }
}
