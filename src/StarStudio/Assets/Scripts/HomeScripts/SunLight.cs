/*
 * Each frame, turns the in-game hour and minute into a fractional hour and drives a day cycle from
 * it. It sets the light's rotation and grey colour, sets the scene's ambient light, and switches
 * the lamp objects on from hour 0 to 6 and from 18 to 24. Every change eases toward its target
 * with Lerp at five times the frame time, so jumps in the clock fade in over several frames.
 */
using UnityEngine;
public class SunLight : MonoBehaviour
{
    public GameObject[] Lamplights;
    public bool IfNeedSunLight;
    Light sunlight;
    void Start()
    {
        sunlight = GetComponent<Light>();
        if (!IfNeedSunLight)
        {
            GetComponent<Light>().enabled = false;
        }
    }

    void Update()
    {
        float colors = 0;
        float RenderSettingLight = 0;
        float currenttime = (DayTimeWeek.GetTime_H() + DayTimeWeek.GetTime_M() / 60);
        // At 15 degrees per hour plus 270, hour 6 gives an X angle of 360 (level) and hour 12
        // gives 450, which is 90 (pointing straight down).
        Vector3 rotation = new Vector3(15 * currenttime + 270, 90, 90);
        if (currenttime >= 0 && currenttime < 12)
        {
            // Grey rises by 20/255 per hour, from 0 at midnight to 220/255 at hour 11.
            colors = 20 * currenttime / 255;
            // Ambient light climbs from 0.15 at midnight to 0.642 at noon, which matches the
            // afternoon branch's starting value, so the curve has no jump at 12.
            RenderSettingLight = 0.041f * currenttime + 0.15f;
            if (currenttime >= 0 && currenttime <= 6)
            {
                AllLampLight(true);
            }
            else
            {
                AllLampLight(false);
            }
        }
        else if (currenttime >= 12 && currenttime < 24)
        {
            // Afternoon grey starts at 240/255 at noon and falls to 20/255 by hour 23.
            colors = (240 - 20 * (currenttime - 12)) / 255;
            RenderSettingLight = 0.642f - 0.041f * (currenttime - 12);
            if (currenttime >= 18 && currenttime < 24)
            {
                AllLampLight(true);
            }
            else
            {
                AllLampLight(false);
            }
        }
        if (IfNeedSunLight)
        {
            // The sun light is only moved and tinted when it is needed, but the ambient light
            // below changes either way.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rotation), Time.deltaTime * 5);
            sunlight.color = Color.Lerp(sunlight.color, new Color(colors, colors, colors), Time.deltaTime * 5);
        }
        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, new Color(RenderSettingLight, RenderSettingLight, RenderSettingLight),
        Time.deltaTime * 5);
    }

    void AllLampLight(bool ifActive)
    {
        for (int i = 0; i < Lamplights.Length; i++)
        {
            Lamplights[i].SetActive(ifActive);
        }
    }
}
