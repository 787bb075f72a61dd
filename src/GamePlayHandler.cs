/*
 * Ends a level: GameOverMethod shows the game-over panel, GameCompleteMethod credits
 * BallPoints.points through Data.CoinsAddition before showing the level-complete panel, and
 * NextLevel loads the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlayHandler : MonoBehaviour
{
    public GameObject gameOverPanel;
    public GameObject levelCompletePanel;

    public void GameOverMethod()
    {
        gameOverPanel.SetActive(true);
    }

    public void GameCompleteMethod()
    {
        Data.CoinsAddition(BallPoints.points);
        levelCompletePanel.SetActive(true);
    }

    public void NextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
