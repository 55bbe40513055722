/*
 * Counts player-lose events. Each time the green light / red light manager's light type changes
 * away from Green, it shows how many losses were counted since the last switch to Green, and it
 * plays an announcement only when that number is above zero.
 */
using BrunoMikoski.AnimationSequencer;
using Quantum;
using TMPro;
using UnityEngine;
using LightType = Quantum.LightType;

public class CountEliminatedPerRedLight : QuantumCallbacks
{
   [SerializeField]  private TextMeshProUGUI numEliminated;
   [SerializeField]  private AnimationSequencerController elimatedAnnouce;
   private int curEliminated;
   protected LightType CurrentLight;
   
   private void Awake()
   {
      QuantumEvent.Subscribe<EventOnPlayerLose>(this, HandleEventOnplayerLose);
      curEliminated = 0;
   }

   private void HandleEventOnplayerLose(EventOnPlayerLose callback)
   {
      // Every lose event is counted, with no filter by player or by light.
      curEliminated++;
   }

   public override void OnUpdateView(QuantumGame game)
   {
      if (!game.Frames.Predicted.TryGetSingleton<GreenLightRedLightManagerComp>(out var greenLightRedLightManagerComp))
         return;
      // Acts only when the light changes, so the count is reset or shown once per switch.
      if (CurrentLight == greenLightRedLightManagerComp.CurrentLightType)
         return;
      CurrentLight = greenLightRedLightManagerComp.CurrentLightType;

      if (CurrentLight == LightType.Green)
      {
         curEliminated = 0;            
      }
      else
      {
         numEliminated.text = curEliminated.ToString();
         if(curEliminated > 0)
            elimatedAnnouce.Play();
      }
   }
}
