// Stand-in for the runner kit (InfiniteRunner.Game): only what the player script calls.
using UnityEngine;

namespace InfiniteRunner.Game
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;
        public bool started { get; private set; }

        void Awake() { instance = this; }

        public void StartGame(bool showTutorial) { started = true; }
    }
}
