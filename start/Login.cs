// Stand-in for the sign-in service's login screen (the sign-in service is not rebuilt, and src holds no
// login screen): the Login scene with a name field and a sign-in button, which signs that player in
// through the stand-in server as --player does, then runs the game's start-up again (LoadingScene's
// reload, on the sync-data channel), so that it goes on to home.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    static class Login
    {
        public static void Register() => Scenes.Register(Constant.SCENE_LOGIN, Build);

        static void Build()
        {
            var root = new GameObject("LoginScreen", typeof(RectTransform));
            root.AddComponent<Canvas>();
            var name = Wiring.Create<InputField>("txtName", root.transform);
            Wiring.Create<Button>("btnSignIn", root.transform).onClick.AddListener(() =>
            {
                if (string.IsNullOrWhiteSpace(name.text)) return;
                try { Host.SignIn(name.text.Trim()); }
                catch (Exception e) when (e is InvalidOperationException || e is System.Net.Http.HttpRequestException)
                {
                    Debug.LogError(e.Message);
                    return;
                }
                ((GameEventVoidSO)Wiring.Channel(typeof(GameEventVoidSO), "_syncDataEventSO")).Raise();
            });
        }
    }
}
