using UnityEngine;

public class PipeHarvest : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField] private Animator anim;
    [SerializeField] private GameObject effectProduct;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows the product effect. CloseEffcetProduct hides it again.
    /// </summary>
    public void ActiveEffectProduct()
    {
        effectProduct.SetActive(true);
    }

    public void CloseEffcetProduct()
    {
        effectProduct.SetActive(false);
    }
}
