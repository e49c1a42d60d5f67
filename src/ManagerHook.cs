/*
 * Main-menu controller that keeps a stack of full menus and a separate stack of sub panels, and
 * lets the Escape key walk back through them. It also applies the saved sound and music settings
 * to an AudioMixer. CambiarMenu closes the top menu and pushes the new one, and MostrarSubPanel
 * pushes a panel on top. RetrocederMenus pops sub panels first, then menus, and on the root main
 * menu asks whether to quit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Audio;

public class ManagerHook : MonoBehaviour
{
    public Text diamantesText;
    public PanelHook mainMenu;
    public AudioMixer masterMixer;
    public Text musicConfigText,soundConfigText;
    /// <summary>
    /// The bottom entry is the menu opened in Start, and RetrocederMenus never pops below one
    /// entry.
    /// </summary>
    List<PanelHook> panelsOpen = new List<PanelHook>();
    List<PanelHook> subPanels = new List<PanelHook>();

    static ManagerHook instance = null;

    public static ManagerHook Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;

        if(DiskData.Instance == null)
        {
            // Awake runs before any Start in the scene, so the data exists before Start reads the
            // diamond count and volumes.
            new DiskData();
        }
    }

    private void Start()
    {
        CambiarMenu(mainMenu);
        diamantesText.text = "" + DiskData.Instance.Diamantes;
        ConfigVolument();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            RetrocederMenus();
        }
    }

    public void MostrarSubPanel(PanelHook panel)
    {
        subPanels.Add(panel);
        panel.Open();
    }

    public void RetrocederMenus()
    {
        if(subPanels.Count > 0)
        {
            subPanels[subPanels.Count - 1].Close();
            subPanels.RemoveAt(subPanels.Count - 1);
        }
        else if (panelsOpen.Count > 1)
        {
            panelsOpen[panelsOpen.Count - 1].Close();
            panelsOpen.RemoveAt(panelsOpen.Count - 1);
            // Reopens the menu underneath, which CambiarMenu closed when the popped menu was
            // pushed.
            panelsOpen[panelsOpen.Count - 1].Open();
        }
        else if(mainMenu.gameObject.activeInHierarchy)
        {
            // Reached only with no stacked panels. The quit confirmation goes through the PopInfo
            // dialog.
            PopInfo.Mostrar("Coming out", "Sure you want to quit?",()=> { Salir(); } );
        }
    }

    void Salir()
    {
        Application.Quit();
    }

    public void CambiarMenu(PanelHook panel)
    {
        if(panelsOpen.Count > 0)
        {
            panelsOpen[panelsOpen.Count - 1].Close();
        }
        panelsOpen.Add(panel);
        panel.Open();
    }

    void ConfigVolument()
    {
        // 0 dB is full volume and -80 dB is effectively silent. The mixer must expose parameters
        // named SoundVol and MusicVol.
        masterMixer.SetFloat("SoundVol", DiskData.Instance.soundActive ? 0 : -80);
        masterMixer.SetFloat("MusicVol", DiskData.Instance.musicActive ? 0 : -80);

        soundConfigText.text = DiskData.Instance.soundActive ? "Activated" : "Deactivated";
        soundConfigText.color = DiskData.Instance.soundActive ? Color.green : Color.red;

        musicConfigText.text = DiskData.Instance.musicActive ? "Activated" : "Deactivated";
        musicConfigText.color = DiskData.Instance.musicActive ? Color.green : Color.red;
    }

    public void CambiarVolumenMusica()
    {
        DiskData.Instance.musicActive = !DiskData.Instance.musicActive;
        ConfigVolument();

        // Saved after applying so the toggle persists across sessions.
        DiskData.Instance.SaveToDisk();
    }

    public void CambiarVolumenSonido()
    {
        DiskData.Instance.soundActive = !DiskData.Instance.soundActive;
        ConfigVolument();

        DiskData.Instance.SaveToDisk();
    }

    public void RefreshDiamondInfo()
    {
        diamantesText.text = "" + DiskData.Instance.Diamantes;
    }
}
