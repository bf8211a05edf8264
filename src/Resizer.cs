using UnityEngine;

public class Resizer : MonoBehaviour
{
    public GameObject[] btn;
    private Vector3[] vbtn;
    private float cw, ch, k = 1.0f, ck;
    public float w = 4f; //почти идеал для сугубо картинок
    public float h = 3.0f;

    public void ResizeGUI() {

        // k is the design aspect. At 1920x1080, ck≈1.78 and k≈1.33, so x scales by about 1.33
        // while y and z stay.
        k = w / h; //настоящее окно - идеал для которого было создано графоний 4:3
        cw = Screen.width;
        ch = Screen.height;
        ck = cw / ch;

        for (int i = 0; i < btn.Length; i++) {
            //В ПЕРВУЮ ОЧЕРЕДЬ КАРТИНКИ ЗАВИСИМЫЕ ПО ПОЗИЦИИ ОТ ВНЕШНЕГО ОКНА
            btn[i].transform.position = new Vector3(vbtn[i].x*ck/k, vbtn[i].y, vbtn[i].z);
        }
    }

    public void Awake()
    {
        // Design positions are captured once, so repeated resizes never compound.
        vbtn = new Vector3[btn.Length];
        for (int i = 0; i < btn.Length; i++)
        {
            vbtn[i] = btn[i].transform.position;
        }
        ResizeGUI();
    }

    public void Update () {

        if (Input.GetKeyDown(KeyCode.U)){

            ResizeGUI();

        }

	}
}
