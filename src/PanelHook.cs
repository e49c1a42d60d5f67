/*
 * Base for UI panels that are shown and hidden through CanvasGroup alpha, interactability and
 * raycast blocking, so hidden panels stay active. Every panel starts hidden in Awake, and
 * subclasses that override these methods call the base versions.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class PanelHook : MonoBehaviour {

    protected CanvasGroup canvasGroup;
    protected Animator anim;

    public virtual void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        anim = GetComponent<Animator>();
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }

    public virtual void Open()
    {
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }

    public virtual void Close()
    {
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }
}
