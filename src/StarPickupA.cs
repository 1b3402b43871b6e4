/*
 * Handles collecting a star. When the object named "player" enters the trigger, energy (capped at
 * 30) and score each rise by one, the HUD is redrawn, a sound plays, and a background star lights
 * up. Score thresholds kept in GameManager spawn objects ahead of the player, and each threshold
 * is pushed further on. The star then leaves an effect behind and deactivates itself.
 */
using UnityEngine;

public class StarPickupA : MonoBehaviour
{

    public StarPickupA()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "player")
        {
            GameManager.instance.energy += 1;
            if (GameManager.instance.energy >= 30)
            {
                GameManager.instance.energy = 30;
            }
            GameManager.instance.score += 1;
            UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score,GameManager.instance.energy);
            AudioManager.instance.PlayAShot(0);

            // isLiuxing moves up by 20 each time it is reached, e.g. 20 then 40. Each time, an
            // instance spawns 20 units right of the player and is tracked in lXList.
            if (GameManager.instance.score >= GameManager.instance.isLiuxing)
            {
                GameManager.instance.isLiuxing += 20;

                GameObject liu = Instantiate(GameManager.instance.liuxing, new Vector3(GameManager.instance.player.transform.position.x + 20, GameManager.instance.player.transform.position.y, 0), Quaternion.identity);
                GameManager.instance.lXList.Add(liu);

            }

            // isyunshi steps by 40. Reaching it also starts the energy bar's jinggao alarm and
            // spawns an instance 15 units right of and 12 units above the player.
            if (GameManager.instance.score >= GameManager.instance.isyunshi)
            {
                UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().energyGo.GetComponent<jinggao>().IsAlarmActive = true;
                GameManager.instance.isyunshi += 40;

                GameObject yun = Instantiate(GameManager.instance.yunshi, new Vector3(GameManager.instance.player.transform.position.x + 15, GameManager.instance.player.transform.position.y + 12, 0), Quaternion.identity);
                GameManager.instance.lXList.Add(yun);

            }
            UiManager.instance.bgPanel.transform.GetComponent<BgPanel>().PlayXX();

            Instantiate(PoolManager.instance.xsuili1, new Vector3(transform.position.x - 1, transform.position.y - 0.5f, transform.position.z), Quaternion.identity);
            // The star is deactivated rather than destroyed, so the object stays in the scene.
            gameObject.SetActive(false);

        }
    }


}
