using UnityEngine;

//Time of day as a fraction of a day
public class DayNightSurvival : MonoBehaviour
{
    public float time;
    public float dayLength = 600; //seconds

    void Update()
    {
        AddTime(Time.deltaTime / dayLength);
    }

    public void AddTime(float x)
    {
        time = (time + x) % 1f;
    }
}
