/*
 * Runs one level's session: it keeps the score and a checkpoint snapshot, mirrors the player's
 * life and ammo into the HUD, and handles death, restart and finishing. Awake subscribes to the
 * player's hit and death events, and StartGame takes the first snapshot after three seconds before
 * starting the spawner. After death, an ad or a diamond leads to RestartGame, which raises
 * OnGameRestarted, restores the snapshot and restarts the player and spawner. IsFinishGame is set
 * by both death and finishing, and other gameplay scripts read it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Evmeza.Utility;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{

    public Player mPlayer;
    public Text scoreText;
    public Text lifeText;
    public PanelHook deadPanel;
    public Button restartButton;
    public Button[] weaponsButton;
    public Text[] weaponsValue;
    public PanelHook finishGameHook;
    public int level;
    /// <summary>
    /// Stars earned this run. The value starts from the Inspector, MeteoroStar adds one per
    /// destroyed meteor, and FinishGame adds one when the score reaches scoreForThirdStar.
    /// </summary>
    public int stars;
    public int scoreForThirdStar;
    public Button adsRestartBtn, diamondRestartBtn;

    int score;
    SpawnManager spawnManager;
    /// <summary>
    /// Restored by RestartGame and replaced by StartGame and by SetCheckPoint.
    /// </summary>
    DataInCheckPoint dataInCheckPoint;

    /// <summary>
    /// Holds only the score and the ammo of weapons 1 and 2, because weapon 0 never spends ammo.
    /// </summary>
    public struct DataInCheckPoint
    {
        public int score;
        public int secondWeapon;
        public int thirdWeapon;

        public DataInCheckPoint(int _score,int sWeapon,int tWeapon)
        {
            score = _score;
            secondWeapon = sWeapon;
            thirdWeapon = tWeapon;
        }
    }

    public delegate void GameRestartedDelegate();
    public event GameRestartedDelegate OnGameRestarted;

    /// <summary>
    /// Awake sets this without any duplicate check, so Instance returns the last GameController
    /// that woke.
    /// </summary>
    private static GameController instance;

    public static GameController Instance { get { return instance; } }
    public SpawnManager SpawnInstance { get { return spawnManager; } }

    public bool IsFinishGame { get; private set; }
    /// <summary>
    /// Stays 0 until FinishGame copies level into it.
    /// </summary>
    public int nextLevel { get; private set; }

    void Awake()
    {
        instance = this;

        spawnManager = GetComponent<SpawnManager>();

        if (mPlayer != null)
        {
            mPlayer.OnHit += OnHitPlayer;
            mPlayer.OnDead += OnPlayerDead;
        }

        IsFinishGame = false;
        score = 0;
        scoreText.text = "SCORE: 0";
        lifeText.text = "LIFE: " + mPlayer.escudoLife;
        nextLevel = 0;
    }

    void Start()
    {
        SpAnalytic.ReiniciarGameSession();
        StartCoroutine(StartGame());
        StartCoroutine(CheckADS());
    }

    void LateUpdate()
    {
        // Loops over the player's weapons, so weaponsButton and weaponsValue need at least as many
        // entries. Ammo above 999 shows as the infinity sign, and the selected weapon's label
        // turns red.
        for(int k = 0; k < mPlayer.weapons.Length;k++)
        { 
            weaponsButton[k].interactable = mPlayer.weapons[k].munition > 0;
            weaponsValue[k].text = mPlayer.weapons[k].munition > 999 ? "∞" : mPlayer.weapons[k].munition.ToString();
            weaponsButton[k].transform.GetChild(0).GetComponent<Text>().color = k == mPlayer.currentWeapondIndex ? Color.red : Color.black;
        }
    }

    IEnumerator StartGame()
    {
        // Both the first snapshot and the spawner start wait three seconds.
        yield return Utility.WaitTime(3);
        dataInCheckPoint = new DataInCheckPoint(score,mPlayer.weapons[1].munition,mPlayer.weapons[2].munition);
        spawnManager.Restart();
    }

    public void IncreaseScore(int value)
    {
        score += value;
        scoreText.text = "SCORE: " + score;
    }

    public void OnHitPlayer(int damage)
    {
        lifeText.text = "LIFE: " + mPlayer.escudoLife;
    }

    public void OnPlayerDead()
    {
        IsFinishGame = true;
        // The diamond restart option is shown only when at least one diamond is stored.
        diamondRestartBtn.gameObject.SetActive(DiskData.Instance.Diamantes > 0);
        deadPanel.Open();
    }

    public void AdsForRestarGame()
    {
        SpAnalytic.GameSession._adsRestart++;
        // The restart runs later from the ad helper's completion callback. CheckADS then hides the
        // restart button until another ad is ready.
        UnityAdsHelper.onFinished = () => { RestartGame(); };
        UnityAdsHelper.ShowAd("rewardedVideo");
        StartCoroutine(CheckADS());
    }

    public void RestartByDiamonts()
    {
        // Checks the count itself, so at zero diamonds nothing is spent and no restart happens.
        if(DiskData.Instance.Diamantes > 0)
        {
            SpAnalytic.GameSession._diamontRestart++;
            DiskData.Instance.DisminuirDiamantes();
            RestartGame();
        }
    }

    public void RestartGame()
    {
        // Does nothing while the game is running. Subscribers run before the player and spawner
        // are reset.
        if (IsFinishGame)
        {
           if(OnGameRestarted != null)
            {
                OnGameRestarted();
            }
            IsFinishGame = false;
            deadPanel.Close();
            // Example: with a score of 1200 at the checkpoint and 1750 at death, the score goes
            // back to 1200.
            score = dataInCheckPoint.score;
            mPlayer.weapons[1].munition = dataInCheckPoint.secondWeapon;
            mPlayer.weapons[2].munition = dataInCheckPoint.thirdWeapon;

            mPlayer.Restart();
            spawnManager.Restart();

            lifeText.text = "LIFE: " + mPlayer.escudoLife;
            scoreText.text = "SCORE: " + score;
        }
    }

    public void SetCheckPoint(int value)
    {
        // Saves the current score and ammo so a later restart resumes from here, then lets the
        // spawner record its own checkpoint.
        dataInCheckPoint = new DataInCheckPoint(score,mPlayer.weapons[1].munition,mPlayer.weapons[2].munition);
        spawnManager.SetCheckPoint();
    }


    public void FinishGame()
    {
        // Ignored once finished or dead, so the finish trigger cannot count twice or rescue a dead
        // run.
        if (IsFinishGame || mPlayer.IsDead) return;

        // Example: with scoreForThirdStar at 500 and a score of 520, one star is added to the
        // stars already earned.
        if(score >= scoreForThirdStar)
        {
            stars++;
        }

        IsFinishGame = true;
        mPlayer.StartCoroutine(mPlayer.SecuenciaFinal());
        // Invoke finds the method by its name string, so renaming OpenFinishPanel stops the panel
        // from opening.
        Invoke("OpenFinishPanel", 2);//muestro el panel de finalizar juego

        nextLevel = level;

        // Saves the result only after the star count is final.
        DiskData.Instance.FinishLevel(level, score, stars);
    }

    void OpenFinishPanel()
    {
        finishGameHook.Open();
    }

    public void ChangeWeaponOfPlayer(int weaponIndex)
    {
        mPlayer.ChangeWeapon(weaponIndex);
    }

    public void BackToMenu()
    {
        SpAnalytic.EnviarPartidaSession();
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// Hides restartButton and polls once per frame until the ad service reports ready, then shows
    /// the button again.
    /// </summary>
    IEnumerator CheckADS()
    {
        restartButton.gameObject.SetActive(false);

        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        restartButton.gameObject.SetActive(true);
    }
}
