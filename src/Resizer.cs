using UnityEngine;

public class Resizer : MonoBehaviour
{
    public GameObject[] btn;
    private Vector3[] btnPositions;
    private float screenWidth, screenHeight, designAspect = 1.0f, screenAspect;
    public float w = 4f; //почти идеал для сугубо картинок
    public float h = 3.0f;

    public void ResizeGUI() {

        // At 1920x1080, screenAspect≈1.78 and designAspect≈1.33, so x scales by about 1.33 while y
        // and z stay.
        designAspect = w / h; //настоящее окно - идеал для которого было создано графоний 4:3
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        screenAspect = screenWidth / screenHeight;

        for (int i = 0; i < btn.Length; i++) {
            //В ПЕРВУЮ ОЧЕРЕДЬ КАРТИНКИ ЗАВИСИМЫЕ ПО ПОЗИЦИИ ОТ ВНЕШНЕГО ОКНА
            btn[i].transform.position = new Vector3(btnPositions[i].x*screenAspect/designAspect, btnPositions[i].y, btnPositions[i].z);
        }
    }

    public void Awake()
    {
        // Design positions are captured once, so repeated resizes never compound.
        btnPositions = new Vector3[btn.Length];
        for (int i = 0; i < btn.Length; i++)
        {
            btnPositions[i] = btn[i].transform.position;
        }
        ResizeGUI();
    }

    public void Update () {

        if (Input.GetKeyDown(KeyCode.U)){

            ResizeGUI();

        }

	}
}
