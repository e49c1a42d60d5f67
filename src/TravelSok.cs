/*
 * One row of the level list, showing the level number, the score and up to stars.Length star
 * images.
 */
using UnityEngine;
using UnityEngine.UI;

public class TravelSok : MonoBehaviour {
    public Text levelText, scoreText;
    public Image[] stars;

    public void SetData(int level,int score,int totalStars)
    {
        levelText.text = level.ToString();
        scoreText.text = score.ToString();

        for(int k = 0; k < stars.Length; k++)
        {
            // Example: totalStars 2 with three images enables the first two images.
            stars[k].enabled = k < totalStars;
        }
    }
}
