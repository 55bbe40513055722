/*
 * Publishes the live layer manager through the static Root from Start until OnDestroy, so Root is
 * null before Start runs. Each frame, an Escape press becomes a back action on the top visible
 * layer. The app quits when that layer has sort order 0 and exactly one visible element. On
 * Dialog_Container the press is ignored. Any other layer gets OnBackButtonPressed.
 */
using UnityScreenNavigator.Runtime.Core.Shared.Layers;
using UnityEngine;

namespace MidaTra.Runtime.Common.UI
{
    [DisallowMultipleComponent]
    public class GlobalContainerLayerManager : ContainerLayerManager
    {
        public static GlobalContainerLayerManager Root;

        protected void Start()
        {
            Root = this;
        }

        protected void OnDestroy()
        {
            Root = null;
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                var topLayer = GetTopVisibilityLayer();

                if (topLayer != null) {
                    if (topLayer.SortOrder == 0 && topLayer.VisibleElementInLayer == 1)
                    {
                        Application.Quit();
                        return;
                    }

                    if (topLayer.LayerName.Equals("Dialog_Container"))
                    {
                        return;
                    }

                    topLayer.OnBackButtonPressed();
                }
            }
        }
    }
}
