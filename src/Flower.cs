/*
 * A flower tied to a tree's loot. Once a second it grows across 50 ticks, stays full until tick
 * 150, shrinks until 200 and is then destroyed. Its size sets both the loot count and
 * gethealthcur.
 */
using UnityEngine;

public class Flower : MonoBehaviour
{
	public TreeController treec;
	public float tlife;
    public float gethealthmax;
    public float gethealthcur;

    public int ilife;

    void Awake()
    {
        tlife = 0;
        ilife = 0;
        transform.localScale = new Vector3(0, 1f, 1f);
    }

    void Update()
    {
        tlife += Time.deltaTime;
        if (tlife > 1f)
        {
            tlife = 0;
            ilife++;

            // Once the tree is gone, the current value is applied to all five stats and the flower
            // is removed.
            if (treec == null)
            {
                GameController.Instance.playerData.ChangeStats(gethealthcur, gethealthcur, gethealthcur, gethealthcur, gethealthcur);
                Destroy(gameObject);
                return;
            }

            if (ilife < 50)
            {
				treec.loot.ingredients [0].count = 1;
                transform.localScale = new Vector3(ilife / 50f, 1f, 1f);
            }
            else if (ilife > 150)
            {
				treec.loot.ingredients [0].count = 1;
                transform.localScale = new Vector3(1 - (ilife - 150) / 50f, 1f, 1f);
            }
            else
            {
				// The tree yields 2 of its first ingredient only while the flower is full, between
				// ticks 50 and 150.
				treec.loot.ingredients [0].count = 2;
            }

            // Y and z follow x but never fall below half: at tick 25, x is 0.5 and y and z are
            // 0.75.
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.x * 0.5f + 0.5f, transform.localScale.x * 0.5f + 0.5f);

            // The value is truncated to a whole number: x 0.5 with gethealthmax 15 gives 7.
            gethealthcur = (int)(transform.localScale.x * gethealthmax);
            if (ilife > 200)
            {
                Destroy(gameObject);
            }
        }
    }
}
