/*
 * Plays one pooled explosion. Explode restarts the Explosion coroutine, which over ExplosionTime
 * grows this object and a flattened ShockWave from 0.25 to ExplosionScale. It also raises this
 * material's red and green channel factors from 0.1 to MaxChanelFactor and fades the shock-wave
 * tint. When the coroutine ends, the object goes back to ExplotionManager.
 */
using System.Collections;
using UnityEngine;

public class ExplosionController : MonoBehaviour
{
    public bool Debug_Explode = false;
    
    public GameObject ShockWave;

    public float ExplosionTime = 2f;
    public float ExplosionScale = 2f;
    public float MaxChanelFactor = 3;
    
    private Material _material;
    private Material _shockWaveMaterial;

    void Awake()
    {
        _material = GetComponent<Renderer>().material;
        _shockWaveMaterial = ShockWave.GetComponent<Renderer> ().material;
    }
	
    void Update ()
    {
        // Lets the inspector trigger a single explosion, since the flag is cleared after use.
        if (Debug_Explode)
        {
            Explode();
            Debug_Explode = false;
        }
    }

    public void Explode()
    {
        // Started by name, so it can be stopped by name; a second call restarts the explosion from
        // zero instead of running two at once.
        StopCoroutine("Explosion");
        StartCoroutine("Explosion");
    }
    
    private IEnumerator Explosion()
    {
        float timer = ExplosionTime;
        float r = 0;
        float g = 0;
        float b = 0;
        float scale = 0;
        while (timer > 0)
        {
            timer -= Time.deltaTime;
            // With ExplosionTime 2 and ExplosionScale 2, after 1 s the ratio is 0.5 and the scale
            // is 1.125.
            float ratio = 1 - timer / ExplosionTime;
            r = Mathf.Lerp(0.1f, MaxChanelFactor, ratio);
            g = Mathf.Lerp(0.1f, MaxChanelFactor, ratio);
            
            scale = Mathf.Lerp(0.25f, ExplosionScale, ratio);

            transform.localScale = new Vector3(scale, scale, scale);
            
            ShockWave.transform.localScale = new Vector3(scale, 0.04f, scale);
            // Alpha is timer / 20, so a 2 s explosion starts at 0.1 and fades to 0.
            _shockWaveMaterial.SetColor("_TintColor", new Color(1, 0.2f, 0f, timer / 20));

            _material.SetVector("_ChannelFactor", new Vector4(r, g, b, 0f));
            yield return 0;
        }
        
        ExplotionManager.instance.ReturnElement(this);
    }
}
