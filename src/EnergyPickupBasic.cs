/*
 * Handles the player touching this object: energy goes up by one, capped at 30, and score by one.
 * It then refreshes the game panel, plays a sound, spawns an effect and runs the background panel
 * animation. Last it checks two score thresholds held on GameManager, each of which moves forward
 * after it fires.
 */
using UnityEngine;

public class EnergyPickupBasic : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        // The match is on the exact GameObject name, so a player object with any other name is
        // ignored.
        if (col.gameObject.name == "player")
        {
            GameManager.instance.energy++;
            if (GameManager.instance.energy >= 30)
            {
                GameManager.instance.energy = 30;
            }
            AudioManager.instance.PlayAShot(0);
            GameManager.instance.score++;
            UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);
            // The effect is placed 1 unit left of and 0.5 below the pickup, at the pickup's own z.
            GameObject.Instantiate(PoolManager.instance.xsuili3, new Vector3(transform.position.x - 1, transform.position.y - 0.5f, transform.position.z), Quaternion.identity);
            UiManager.instance.bgPanel.transform.GetComponent<BgPanel>().PlayXX();
            // This is checked once per pickup: with isLiuxing at 20, reaching score 20 spawns a
            // liuxing 20 units ahead of the player and moves the threshold to 40.
            if (GameManager.instance.score >= GameManager.instance.isLiuxing)
            {
                GameManager.instance.isLiuxing += 20;
                GameObject.Instantiate(GameManager.instance.liuxing,new Vector3(GameManager.instance.player.transform.position.x+20,GameManager.instance.player.transform.position.y,0),Quaternion.identity);
            }

            if (GameManager.instance.score >= GameManager.instance.isyunshi)
            {
                // Setting IsAlarmActive on the jinggao component shows the meteor warning before the
                // meteor spawns 15 units ahead and 12 above the player.
                UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().energyGo.GetComponent<jinggao>().IsAlarmActive=true;
                GameManager.instance.isyunshi += 40;
                GameObject meteor =GameObject.Instantiate(GameManager.instance.yunshi,new Vector3(GameManager.instance.player.transform.position.x+15,GameManager.instance.player.transform.position.y+12,0),Quaternion.identity);
                GameManager.instance.lXList.Add(meteor);
            }

            // Deactivating also disables the collider, so the same object cannot be collected
            // twice.
            gameObject.SetActive(false);


        }
    }
}
