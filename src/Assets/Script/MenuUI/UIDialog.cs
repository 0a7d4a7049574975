/*
 * A popup with a title, body text and switchable button sets. A caller calls show, sets the text,
 * then picks one of the button layouts. showOk and showYesNo leave the close button as it is, so
 * hideBtnClose is needed to remove it after showCloseOnly.
 */
using UnityEngine;

public class UIDialog : MonoBehaviour {
	
	public UILabel labelTitle;
	public UILabel labelContent;

	public UIButton btnYes;
	public UIButton btnNo;
	public UIButton btnOk;
	
	public UIButton bntClose;//带有关闭功能的
	
	public void show()
	{
		Instance<AudioController>.instance.play(AudioType.Sound_dialog);
		// Activates the whole hierarchy, so every button is visible until a layout method hides
		// some.
		gameObject.SetActiveRecursively(true);
	}
	
	public void close()
	{
		// Hiding is left to GameHelper.DismissDialog rather than done here.
		GameHelper.DismissDialog(this);
	}
	
	public void setContent(string content)
	{
		labelContent.text = content;
	}
	
	public void setTitle(string title)
	{
		labelTitle.text = title;
	}


    
    public void showOk()
    {
        btnOk.gameObject.SetActiveRecursively(true);
        btnNo.gameObject.SetActiveRecursively(false);
        btnYes.gameObject.SetActiveRecursively(false);
    }
    
    public void showYesNo()
    {
        btnOk.gameObject.SetActiveRecursively(false);
        btnNo.gameObject.SetActiveRecursively(true);
        btnYes.gameObject.SetActiveRecursively(true);
    }
    
    public void showCloseOnly()
    {
        btnOk.gameObject.SetActiveRecursively(false);
        btnNo.gameObject.SetActiveRecursively(false);
        btnYes.gameObject.SetActiveRecursively(false);
        
        bntClose.gameObject.SetActiveRecursively(true);
    }
    
    public void hideBtnClose()
    {
        bntClose.gameObject.SetActiveRecursively(false);
    }
}
