/*
 * Draws friends, enemies and card pickups as icons on a round radar, placed relative to the
 * drone's position and heading. Objects register through AddTarget, which creates an icon from the
 * matching template. Every 0.1 seconds UpdateAll places each icon by its bearing from the drone's
 * forward direction and by its ground distance; beyond borderDistance the icon stays on the rim.
 * An enemy in front of the drone and inside that distance beeps once each time it enters. Targets
 * whose transform is gone keep their list entry, but their icon is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class RadarController : MonoBehaviour
{
    private class Target
    {
        public Transform trans;
        public RectTransform icon;

        //Если враг оказался вне видимости радара, то при приближении радар запищит
        public bool inView;

        /// <summary>
        /// Pairs a tracked transform with an icon that is cloned from a template, activated and
        /// parented under the radar.
        /// </summary>
        public Target(Transform parent, Transform tr, GameObject tpl)
        {
            trans = tr;
            
            GameObject go = Instantiate(tpl);
            go.SetActive(true);
            go.transform.SetParent(parent);
            icon = go.GetComponent<RectTransform>();
        }
    }

    public GameObject enemyPoint;
    public GameObject friendPoint;
    public GameObject cardPoint;
    public GameObject autotargetPoint;
    private Vector2 center;
    private float radius;
    private float aspect;

    [Tooltip("Дистанция, дальше которой цели будут на границе радара")]
    public float borderDistance = 200f;

    private List<Target> friends = new List<Target>();
    private List<Target> enemies = new List<Target>();
    private List<Target> cards = new List<Target>();

    private Vector2 dronePos = Vector2.zero;

    // Use this for initialization
    void Start ()
    {
	    //Запоминаем центр и радиус
        center = GetComponent<RectTransform>().anchoredPosition;
        // Icons reach at most 90 percent of half the width, which keeps them inside the rim; a
        // radar 200 wide gives a radius of 90.
        radius = GetComponent<RectTransform>().rect.width / 2 * 0.9f;

        //Объекты на радаре рисуются со смещением из-за камеры (угол обзора дрона снизу), так что нужен аспект, чтобы убрать это смещение.
        aspect = GetComponent<RectTransform>().rect.width / GetComponent<RectTransform>().rect.height;
        
        // Clearing earlier invokes prevents a second repeating update from running.
        CancelInvoke();
        
        InvokeRepeating("UpdateAll", 0, 0.1f);
    }

    //Обновляем позиции всех объектов на радаре
    void UpdateAll()
    {
        if (WorldManager.instance.GetDrone() != null)
        {
            Vector3 t = WorldManager.instance.GetDrone().GetPosition();
            // Only x and z are used; height is ignored.
            dronePos = new Vector2(t.x, t.z);

            Vector2 forward = new Vector2(WorldManager.instance.GetDrone().GetForward().x,
                WorldManager.instance.GetDrone().GetForward().z);
            
            #region FRIENDS
            foreach (Target friend in friends)
            {
                if (friend.trans != null)
                {
                    Vector2 dir = new Vector2(friend.trans.position.x, friend.trans.position.z) - dronePos;

                    // Bearing of the target minus the drone's heading, in degrees; a target
                    // straight ahead gives 0.
                    float angle = (Mathf.Atan2(dir.y, dir.x) -
                                   Mathf.Atan2(forward.y, forward.x)) * Mathf.Rad2Deg;

                    // Distance is divided by borderDistance and capped at 1: at 100 units with a
                    // borderDistance of 200 and a radius of 90, the icon sits 45 from the centre.
                    Vector2 offset = Vector2Extension.Rotate(Vector2.up, angle) * radius *
                                     Mathf.Min(1, dir.magnitude / borderDistance);

                    // Dividing y by aspect applies the correction set up in Start.
                    friend.icon.anchoredPosition = new Vector2(offset.x, offset.y / aspect);
                }
                else
                {
                    friend.icon.gameObject.SetActive(false);
                }
            }
            #endregion
            
            #region ENEMIES
            foreach (Target enemy in enemies)
            {
                if (enemy.trans != null)
                {
                    Vector2 dir = new Vector2(enemy.trans.position.x, enemy.trans.position.z) - dronePos;

                    float angle = (Mathf.Atan2(dir.y, dir.x) -
                                   Mathf.Atan2(forward.y, forward.x)) * Mathf.Rad2Deg;

                    float border = dir.magnitude / borderDistance;
                    Vector2 offset = Vector2Extension.Rotate(Vector2.up, angle) * radius * Mathf.Min(1, border);

                    enemy.icon.anchoredPosition = new Vector2(offset.x, offset.y / aspect);

                    //Если враг перед нами - радар пищит
                    if (offset.y > 0 && border < 1)
                    {
                        // inView makes the beep fire only on entry; leaving the front half or the
                        // range resets it.
                        if (!enemy.inView)
                        {
                            Dordevel.SoundManager.Play("target_radar");
                            enemy.inView = true;
                        }
                    }
                    else
                    {
                        enemy.inView = false;
                    }
                }
                else
                {
                    enemy.icon.gameObject.SetActive(false);
                }
            }
            #endregion
            
            #region CARDS
            foreach (Target card in cards)
            {
                if (card.trans != null)
                {
                    Vector2 dir = new Vector2(card.trans.position.x, card.trans.position.z) - dronePos;

                    float angle = (Mathf.Atan2(dir.y, dir.x) -
                                   Mathf.Atan2(forward.y, forward.x)) * Mathf.Rad2Deg;

                    Vector2 offset = Vector2Extension.Rotate(Vector2.up, angle) * radius *
                                     Mathf.Min(1, dir.magnitude / borderDistance);

                    card.icon.anchoredPosition = new Vector2(offset.x, offset.y / aspect);
                }
                else
                {
                    card.icon.gameObject.SetActive(false);
                }
            }
            #endregion
        }
    }

    //Вызывается кораблем при создании. Если это враг, выбираем соответствующую картинку
    public void AddTarget(Transform t, bool isEnemy = false, bool isCard = false, bool autotarget = false)
    {
        // isEnemy takes precedence over isCard; autotarget counts only for enemies and only
        // chooses the icon template.
        if (isEnemy)
        {
            if (autotarget)
            {
                enemies.Add(new Target(transform, t, autotargetPoint));
            }
            else
            {
                enemies.Add(new Target(transform, t, enemyPoint));
            }
        }
        else if (isCard)
        {
            cards.Add(new Target(transform, t, cardPoint));
        }
        else
        {
            friends.Add(new Target(transform, t, friendPoint));
        }
    }
}
