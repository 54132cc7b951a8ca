using UnityEngine;

public class PauseMenuController : MonoBehaviour
{
    public bool MenuOut = false;
    [SerializeField]
    private RectTransform menu;
    [SerializeField]
    private float menuScale;

    // Start is called before the first frame update
    void Start()
    {
        // Starts hidden to match MenuOut being false.
        menu.localScale = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            MenuOut = !MenuOut;
            menuScale = MenuOut ? 1 : 0;
        }
        // Each frame closes a deltaTime*10 share of the remaining gap, about a sixth at 60 fps.
        menu.localScale = Vector3.one * Mathf.Lerp(menu.localScale.x, menuScale, Time.deltaTime * 10);
    }

    public void ExitGame() {
        Application.Quit();
    }



}
