/*
 * Holds one cell of an OSA grid of minions. CollectViews finds the MinionItemView on the cell's
 * views root after the base lookup. Repaint stores the bound model and passes it, with the
 * selection flag, to that view, so it must run after CollectViews.
 */
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using GameFeatures.Common.MinionData;

namespace MidaTra.Runtime.Features.Minion.Grids
{
    public class MinionGridItemViewsHolder : CellViewsHolder
    {        
        public MinionItemView MinionItemView;
        
        public MinionDataModel MinionDataModel;

        public override void CollectViews()
        {
            base.CollectViews();

            MinionItemView = views.GetComponent<MinionItemView>();
        }

        public void Repaint(MinionDataModel model, bool selected)
        {
            MinionDataModel = model;
            MinionItemView.Repaint(model, selected);
        }
    }
}
