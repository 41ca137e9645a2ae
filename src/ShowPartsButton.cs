/*
 * Switches between the armor and leg parts panels: a click shows the panel this button stands for
 * and hides the other, and each frame the button is darkened while its panel is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPartsButton : MonoBehaviour
{
    public GameObject[] panels;

    public Image img;

    public bool isArmorPartsButton = true;

    void OnClick()
    {
        if (isArmorPartsButton)
        {
            panels[0].SetActive(true);
            panels[1].SetActive(false);
        }
        else
        {
            panels[0].SetActive(false);
            panels[1].SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
	    if (isArmorPartsButton)
	    {
	        if (panels[0].activeInHierarchy)
	        {
	            // Translucent black at alpha 100/255 marks the open tab; opaque white marks the
	            // closed one.
	            img.color = new Color(0, 0, 0, 100 / 255f);
	        }
	        else
	        {
	            img.color = new Color(1, 1, 1, 1);
	        }
	    }
	    else
	    {
	        if (panels[1].activeInHierarchy)
	        {
	            img.color = new Color(0, 0, 0, 100 / 255f);
	        }
	        else
	        {
	            img.color = new Color(1, 1, 1, 1);
	        }
	    }

	}
}
