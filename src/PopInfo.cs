/*
 * A single dialog reached through static methods: Mostrar shows a title, a text and Accept/Cancel
 * buttons, and MostrarSolo shows one button. Calls are ignored until the instance's Awake has run.
 * The caller's action runs on Accept or on the single button, and every button closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PopInfo : PanelHook {


    static PopInfo instance = null;
    public Button firstButton, secondButton, extraButton;


    Text tFirstBtn, tSecondBtn;
    public Text tTitulo, tInfo;

    public override void Awake()
    {
        base.Awake();
        instance = this;

        // The first child of each button must hold its Text label.
        tFirstBtn = firstButton.transform.GetChild(0).GetComponent<Text>();
        tSecondBtn = secondButton.transform.GetChild(0).GetComponent<Text>();
    }

    //Muestra una ventana con informacion y 2 botones
    public static void Mostrar(string titulo,string info,UnityAction action )
    {
        if(instance != null)
        {
            instance.MostrarInfo(titulo, info, action);
        }
    }

    public static void MostrarSolo(string titulo, string info, UnityAction action)
    {
        if (instance != null)
        {
            instance.MostrarUnico(titulo, info, action);
        }
    }


    public void MostrarInfo(string titulo, string info, UnityAction action)
    {
        // Clearing the listeners first stops actions from earlier dialogs from firing again when
        // the dialog is reused.
        firstButton.onClick.RemoveAllListeners();
        secondButton.onClick.RemoveAllListeners();

        tTitulo.text = titulo;
        tInfo.text = info;

        tFirstBtn.text = "Accept";
        tSecondBtn.text = "Cancel";

        // The action is added before Close so it runs first. A null action leaves Accept only
        // closing the dialog.
        if(action != null)
            firstButton.onClick.AddListener(action);
        firstButton.onClick.AddListener(() => { Close(); });
        secondButton.onClick.AddListener(() => { Close(); });

        firstButton.gameObject.SetActive(true);
        secondButton.gameObject.SetActive(true);
        extraButton.gameObject.SetActive(false);

        Open();

    }

    public void MostrarUnico(string titulo, string info, UnityAction action)
    {
        // Only the extra button is cleared here, and the other two buttons are hidden rather than
        // reset.
        extraButton.onClick.RemoveAllListeners();

        tTitulo.text = titulo;
        tInfo.text = info;

        if(action != null)
            extraButton.onClick.AddListener(action);
        extraButton.onClick.AddListener(() => { Close(); });

        firstButton.gameObject.SetActive(false);
        secondButton.gameObject.SetActive(false);
        extraButton.gameObject.SetActive(true);

        Open();
    }
}
