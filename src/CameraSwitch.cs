/*
 * Cycles through a set of objects so only one is active at a time, and shows that object's name in
 * a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;


    int m_CurrentActiveObject;

    void OnEnable()
    {
        // Needs a non-empty objects array, since index 0 is read first.
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera()
    {
        // Wraps past the last index to 0: with three objects, index 2 goes to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
