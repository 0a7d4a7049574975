/*
 * Reward popup opened by ADButton. Clicking it closes its parent, grants one gem or 100 coins
 * through UICoinGroup depending on isGem, and counts the reward.
 */
using UnityEngine;

public class ADReward : MonoBehaviour {

    public UISprite spriteCoin;
    public UISprite spriteGem;
    public UILabel labelCount;
    bool isGem = false;
    public ADButton adButton;

    void OnClick()
    {
        this.transform.parent.gameObject.SetActiveRecursively(false);
        if (isGem)
        {
            Instance<UICoinGroup>.instance.reward(1, CoinType.GEM);
        }
        else
        {
            Instance<UICoinGroup>.instance.reward(100, CoinType.COIN);
        }

        // The counter also rises for coin rewards. Example: at count 5 the popup gives a gem, the
        // count becomes 6, and the button switches to coins.
        GameData.ADGemCount++;
        if (GameData.ADGemCount >= 6)
        {
            adButton.changeToCoin();
        }
    }

    public void changeToCoin()
    {
        labelCount.text = "+100";
        spriteGem.gameObject.SetActiveRecursively(false);
        spriteCoin.gameObject.SetActiveRecursively(true);
        isGem = false;
    }

    public void changeToGem()
    {
        labelCount.text = "+1";
        spriteGem.gameObject.SetActiveRecursively(true);
        spriteCoin.gameObject.SetActiveRecursively(false);
        isGem = true;
    }
}
