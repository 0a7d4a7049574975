/*
 * Title-screen ad button that shows whether an ad is ready and which reward the next view gives:
 * one gem while GameData.ADGemCount is below 6, and 100 coins after that. It works together with
 * ADReward. When Platform raises isShowADReward, Update consumes the flag, opens the reward popup
 * and sets both the button and the popup to the same reward type.
 */
using UnityEngine;

public class ADButton : MonoBehaviour {

    public Texture textureAvailable;
    public Texture textureUnAvailable;
    public UITexture textureBg;
    public UISprite spriteCoin;
    public UISprite spriteGem;
    public UILabel labelCount;
    public ADReward adReward;


    void OnEnable()
    {
        gameObject.SetActiveRecursively(false);
        if (GameData.ADGemCount < 6)
        {
            changeToGem();
        }
        else
        {
            changeToCoin();
        }

        // 15以下系统设备 无需显示 ad button
        if (Platform.IsLowSDK())
        {
            gameObject.SetActiveRecursively(false);
        }
        adReward.transform.parent.gameObject.SetActiveRecursively(false);
        gameObject.SetActiveRecursively(false);//打开freetime取消显示免费获取钻石按钮
    }

    void Update()
    {
        if (Platform.isAdReadyToDisplay())
        {
            textureBg.mainTexture = textureAvailable;
        }
        else
        {
            textureBg.mainTexture = textureUnAvailable;
        }

        if (Platform.isShowADReward)
        {
            // The flag is cleared first, so each time it is raised the popup opens only once.
            Platform.isShowADReward = false;
            adReward.transform.parent.gameObject.SetActiveRecursively(true);
            if (GameData.ADGemCount < 6)
            {
                adReward.changeToGem();
                changeToGem();
            }
            else
            {
                adReward.changeToCoin();
                changeToCoin();
            }
        }
    }

    void OnClick()
    {
        // An ad plays only after the tutorial is finished and an ad is ready; otherwise the click
        // does nothing.
        if (!GameData.IsFinishTutorial)
        {
            return;
        }
        if (!Platform.isAdReadyToDisplay())
        {
            return;
        }
        Platform.displayAd();
    }

    public void changeToCoin()
    {
        labelCount.text = "+100";
        spriteGem.gameObject.SetActiveRecursively(false);
        spriteCoin.gameObject.SetActiveRecursively(true);
    }

    public void changeToGem()
    {
        // Once six gem rewards have been counted, this returns early and leaves the coin display
        // in place.
        if (GameData.ADGemCount >= 6)
        {
            return;
        }
        labelCount.text = "+1";
        spriteGem.gameObject.SetActiveRecursively(true);
        spriteCoin.gameObject.SetActiveRecursively(false);
    }
}
