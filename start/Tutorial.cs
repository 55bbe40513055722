// The start's part of the tutorial, analytics and admin prefabs (DESIGN.md, Wiring): the first scene's
// analytics objects, the home menu's guided-steps runner and hand pointer, and the admin panel's
// content tabs, built in code as the scene and prefabs would hold them.
using System;
using System.Linq;
using MidaTra.Runtime.Features.HomeMenu;
using Quantum;
using Quarito.TutorialAction;
using StandIn;
using TMPro;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public static class Tutorial
    {
        /// <summary>The first scene's analytics: the initiator that initialises the analytics asset, and the attribution's component.</summary>
        public static void FirstScene(Transform root)
        {
            Wiring.Create<FirebaseInitiator>(nameof(FirebaseInitiator), root);
            Wiring.Create<AdjustAnalytics>(nameof(AdjustAnalytics), root);
        }
    }
}
