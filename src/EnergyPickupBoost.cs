/*
 * Collects a larger pickup on player contact, giving 10 energy (capped at 30) and 4 score. It then
 * updates the panel, sound, xsuili4 effect and background animation, and runs the liuxing and
 * yunshi threshold checks.
 */
using UnityEngine;

public class EnergyPickupBoost : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "player")
        {
            GameManager.instance.energy+=10;
            // Energy 25 becomes 35 here and is clamped back to 30.
            if (GameManager.instance.energy >= 30)
            {
                GameManager.instance.energy = 30;
            }
            AudioManager.instance.PlayAShot(0);
            GameManager.instance.score+=4;
            UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);
            GameObject.Instantiate(PoolManager.instance.xsuili4, new Vector3(transform.position.x - 1, transform.position.y - 0.5f, transform.position.z), Quaternion.identity);
            UiManager.instance.bgPanel.transform.GetComponent<BgPanel>().PlayXX();
            // Score rises by 4, so it can pass a threshold rather than land on it, and >= still
            // catches that. For this pickup, one check per threshold is enough because its step of
            // 4 is smaller than either advance.
            if (GameManager.instance.score >= GameManager.instance.isLiuxing)
            {
                GameManager.instance.isLiuxing += 20;
                GameObject.Instantiate(GameManager.instance.liuxing,new Vector3(GameManager.instance.player.transform.position.x+20,GameManager.instance.player.transform.position.y,0),Quaternion.identity);
            }
            if (GameManager.instance.score >= GameManager.instance.isyunshi)
            {
                // The jinggao flag is raised before the yunshi instance spawns, and isyunshi then
                // moves on by 40, for example from 40 to 80.
                UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().energyGo.GetComponent<jinggao>().IsAlarmActive=true;
                GameManager.instance.isyunshi += 40;
                GameObject meteor =GameObject.Instantiate(GameManager.instance.yunshi,new Vector3(GameManager.instance.player.transform.position.x+15,GameManager.instance.player.transform.position.y+12,0),Quaternion.identity);
                GameManager.instance.lXList.Add(meteor);
            }
           
            // Turning the object off disables its collider, so no second trigger can fire.
            gameObject.SetActive(false);


        }
    }
}
