/*
 * Collects a star the same way as StarPickupA: energy is capped at 30, score rises by one, the HUD
 * is redrawn and a sound plays. The effect here is xsuili2, spawned together with the background
 * star before the threshold checks.
 */
using UnityEngine;

public class StarPickupB : MonoBehaviour
{
    public StarPickupB()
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
            AudioManager.instance.PlayAShot(0);
            GameManager.instance.score += 1;
            UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);

            Instantiate(PoolManager.instance.xsuili2, new Vector3(transform.position.x - 1, transform.position.y - 0.5f, transform.position.z), Quaternion.identity);
            UiManager.instance.bgPanel.transform.GetComponent<BgPanel>().PlayXX();

            // isLiuxing steps by 20 and isyunshi by 40 each time score reaches them. The energy
            // bar alarm starts together with the isyunshi spawn, which is offset 15 units right of
            // and 12 units above the player.
            if (GameManager.instance.score >= GameManager.instance.isLiuxing)
            {
                GameManager.instance.isLiuxing += 20;

                Instantiate(GameManager.instance.liuxing, new Vector3(GameManager.instance.player.transform.position.x + 20, GameManager.instance.player.transform.position.y, 0), Quaternion.identity);

            }

            if (GameManager.instance.score >= GameManager.instance.isyunshi)
            {
                UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().energyGo.GetComponent<jinggao>().IsAlarmActive = true;
                GameManager.instance.isyunshi += 40;

                GameObject yun = Instantiate(GameManager.instance.yunshi, new Vector3(GameManager.instance.player.transform.position.x + 15, GameManager.instance.player.transform.position.y + 12, 0), Quaternion.identity);
                GameManager.instance.lXList.Add(yun);

            }

            // The star is deactivated rather than destroyed, so the object stays in the scene.
            gameObject.SetActive(false);

        }
    }
}
