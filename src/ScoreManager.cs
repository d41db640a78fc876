/*
 * Keeps a running score starting at zero, and rewrites the text label once at start and after each
 * increase.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public Text scoreDisplay;
    private int score;

    void Start()
    {
        UpdateScoreUI();
    }

    public void IncreaseScore(int points)
    {
        score += points;
        UpdateScoreUI();
    }

    private void UpdateScoreUI()
    {
        scoreDisplay.text = "Score: " + score;
    }
}
