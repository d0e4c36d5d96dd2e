/*
 * While Ifstart is set, shows two random faces from 1 to 6 every frame for about one second, then
 * stops and resets the timer. The integer Random.Range excludes the upper bound 7.
 */
using UnityEngine;
using UnityEngine.UI;
public class RollDice : MonoBehaviour
{
    public Text Num1;
    public Text Num2;
    public bool Ifstart;
    private float timer;
    void Update()
    {
        if (Ifstart)
        {
            Num1.text = UnityEngine.Random.Range(1, 7).ToString();
            Num2.text = UnityEngine.Random.Range(1, 7).ToString();
            timer += Time.deltaTime;
            if (timer >= 1)
            {
                Ifstart = false;
                timer = 0;
            }
        }
    }
}
