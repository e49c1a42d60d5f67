/*
 * Level-select panel that rebuilds its list of finished levels from saved data each time it opens,
 * and loads the scene for the current level. Scene names are indexed by
 * DiskData.Instance.CurrentLevel. Once that value reaches scenas.Length, the next-level button is
 * disabled and a congratulation text is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Hooks
{
    public class NivelesHook : PanelHook
    {
        public Button goToNextLevelBtn;
        Text nextLevelText;
        public GameObject registroPrefab;
        public Transform registroContent;
        public Text galaxyTravelText;
        public AudioSource musicBg;
        public PanelHook loadingPanel;

        public string[] scenas;

        public override void Open()
        {
            nextLevelText = goToNextLevelBtn.transform.GetChild(0).GetComponent<Text>();
            goToNextLevelBtn.interactable = DiskData.Instance.CurrentLevel < scenas.Length;
            nextLevelText.text = DiskData.Instance.CurrentLevel < scenas.Length ? "Fly in next galaxy" : "Congratulations have traveled the galaxies present ";

            // Old rows are destroyed first so reopening the panel does not duplicate entries.
            foreach(Transform child in registroContent)
            {
                Destroy(child.gameObject);
            }

            // Walks the saved levels backwards so the most recent record is created and added
            // first.
            for(int k = DiskData.Instance.levels.Count;k > 0; k--)
            {
                TravelSok registro = Instantiate(registroPrefab).GetComponent<TravelSok>();
                // Passing false keeps the prefab's own layout values under the UI parent.
                registro.transform.SetParent(registroContent,false);   
                registro.SetData(DiskData.Instance.levels[k - 1].level, DiskData.Instance.levels[k - 1].score, DiskData.Instance.levels[k - 1].stars);
            }

            galaxyTravelText.text = DiskData.Instance.levels.Count > 0 ? "Galaxy travel" : "Prepare and flies across the galaxy";
            base.Open();
        }

        public void PlayNextLevel()
        {
            musicBg.Stop();
            loadingPanel.Open();
            // The same bound check as in Open keeps the index inside scenas.
            if (DiskData.Instance.CurrentLevel < scenas.Length)
            {
                SceneManager.LoadScene(scenas[DiskData.Instance.CurrentLevel]);
            }
        }
    }
}
