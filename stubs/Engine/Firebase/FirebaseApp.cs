// Stand-in for Firebase.FirebaseApp (Google's Firebase Unity SDK): the handle of an initialised Firebase
// app. src only declares a field of this type and never creates one; analytics go to the game's own
// backend path.
namespace Firebase
{
    public sealed class FirebaseApp
    {
        FirebaseApp() { }
    }
}
