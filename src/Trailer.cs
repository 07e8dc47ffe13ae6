/*
 * Tracks the rice carried by a trailer: SetCountRice sets the load and shows the rice models, and
 * touching a collider tagged "BoxDeliver" passes the load to UIManager for conversion to money,
 * adds it to a running delivered total and empties the trailer. Once that total reaches 129,
 * UIManager shows its completion dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trailer : MonoBehaviour
{
    /// <summary>
    /// Rice currently carried, which is zeroed on each delivery.
    /// </summary>
    public int countRice = 0;
    /// <summary>
    /// Running delivered total that OnTriggerEnter never resets, so loads of 60 and then 70 give
    /// 130 and trigger completion.
    /// </summary>
    public int countRice2 = 0;

    [SerializeField]
    public GameObject riceOnTrailer;

    [SerializeField]
    public GameObject riceOnTrailer2;

    [SerializeField]
    private GameObject EffectRice;

    [SerializeField]
    private Animator anim;

    bool keyActive = false;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Animator assigned in the Inspector with the one on this GameObject.
        anim = GetComponent<Animator>();
    }

    IEnumerator DelayDeliverRice()
    {
        EffectRice.SetActive(true);
        while (countRice > 0)
        {
            if (keyActive == true)
            {
                countRice--;
                countRice2++;
                Debug.Log(countRice2);
            }
            else
            {
                Close();
                break;
            }

            yield return new WaitForFixedUpdate();
        }
        if (countRice <= 0)
        {
            EffectRice.SetActive(false);
            riceOnTrailer.SetActive(false);
            riceOnTrailer2.SetActive(false);
            UIManager.GetInstance().ChangeRiceToMoney(countRice2);
            countRice2 = 0;
            Close();
        }
    }

    void Close()
    {
        EffectRice.SetActive(false);
        anim.SetTrigger("close");
    }

    void Open()
    {
        anim.SetTrigger("open");
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "BoxDeliver")
        {
            riceOnTrailer.SetActive(false);
            riceOnTrailer2.SetActive(false);
            UIManager.GetInstance().ChangeRiceToMoney(countRice);
            countRice2 += countRice;
            countRice = 0;


            // Checked on every delivery, so once the total is 129 or more, even an empty delivery
            // calls DialogComplete again.
            if (countRice2 >= 129)
            {
                UIManager.GetInstance().DialogComplete();
            }
        }
    }

    public void SetCountRice(int value)
    {
        countRice = value;
        // A zero or negative value leaves the rice models as they were.
        if (countRice > 0)
        {
            riceOnTrailer.SetActive(true);
            riceOnTrailer2.SetActive(true);
        }
    }
}
