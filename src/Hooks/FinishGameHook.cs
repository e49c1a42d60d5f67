/*
 * End-of-level panel that plays its open animation, then reveals star images one per second, up to
 * GameController.Instance.stars.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Evmeza.Utility;

namespace Hooks
{
    public class FinishGameHook : PanelHook
    {
        public Image[] estrellas;
        public Button backToMenuButton;

        public override void Open()
        {
            base.Open();

            anim.SetTrigger("Open");

            StartCoroutine(MostrarEstrellas());
        }

        private IEnumerator MostrarEstrellas()
        {
            for(int k = 0; k < GameController.Instance.stars; k++)
            {
                // When the star count exceeds the number of images, the extra stars show nothing
                // but still take a second each.
                if (estrellas.Length > k)
                {
                    estrellas[k].enabled = true;
                }

                yield return Utility.WaitTime(1f);
            }
        }
    }
}
