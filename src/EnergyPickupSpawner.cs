/*
 * Collects on player contact for 1 energy (capped at 30) and 1 score, refreshes the panel and
 * plays a sound, then checks the liuxing and yunshi score thresholds. Both spawned instances are
 * added to GameManager.lXList. The background animation and the xsuili5 effect run only after
 * those checks.
 */
using UnityEngine;

public class EnergyPickupSpawner : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "player")
        {
            GameManager.instance.energy++;
            if (GameManager.instance.energy >= 30)
            {
                GameManager.instance.energy = 30;
            }
            GameManager.instance.score++;
            UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);
            AudioManager.instance.PlayAShot(0);
            
              if (GameManager.instance.score >= GameManager.instance.isLiuxing)
            {
                GameManager.instance.isLiuxing += 20;
                // The liuxing appears 20 units ahead of the player at the same height, with z set
                // to 0.
                GameObject shootingStar =GameObject.Instantiate(GameManager.instance.liuxing,new Vector3(GameManager.instance.player.transform.position.x+20,GameManager.instance.player.transform.position.y,0),Quaternion.identity);
                 GameManager.instance.lXList.Add(shootingStar);
            }
            // The warning flag is set first, then the yunshi spawns 15 units ahead of and 12 above
            // the player, and isyunshi advances by 40.
            if (GameManager.instance.score >= GameManager.instance.isyunshi)
            {
                UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().energyGo.GetComponent<jinggao>().IsAlarmActive=true;
                GameManager.instance.isyunshi += 40;
                GameObject meteor =GameObject.Instantiate(GameManager.instance.yunshi,new Vector3(GameManager.instance.player.transform.position.x+15,GameManager.instance.player.transform.position.y+12,0),Quaternion.identity);
                 GameManager.instance.lXList.Add(meteor);
            }

            UiManager.instance.bgPanel.transform.GetComponent<BgPanel>().PlayXX();
            // The effect sits 1 unit left of and 0.5 below this object, at its own z.
            GameObject.Instantiate(PoolManager.instance.xsuili5, new Vector3(transform.position.x - 1, transform.position.y - 0.5f, transform.position.z), Quaternion.identity);
            // Disabling the object turns off its collider, so it cannot be collected twice.
            gameObject.SetActive(false);


        }
    }
}
