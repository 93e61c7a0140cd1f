/*
 * Restarts all particle systems and legacy Animation components on this object and its children,
 * either looping or playing once. Both methods appear in the component's context menu, so they can
 * be run from the editor.
 */
using UnityEngine;

public class ParticleAndAnimationEx : MonoBehaviour {
	[ContextMenu("Play Loop")]
	public void PlayLoop()
	{
		// Passing true also collects inactive children.
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem particle in particles)
		{
			particle.loop = true;
			particle.Play();
		}
		
		Animation[] animations = GetComponentsInChildren<Animation>(true);
		foreach (Animation ani in animations)
		{
			ani.wrapMode = WrapMode.Loop;
			ani.Play();
		}
	}
	
	[ContextMenu("Play Once")]
	public void PlayOnce()
	{
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem particle in particles)
		{
			particle.loop = false;
			particle.Play();
		}
		
		Animation[] animations = GetComponentsInChildren<Animation>(true);
		foreach (Animation ani in animations)
		{
			ani.wrapMode = WrapMode.Once;
			ani.Play();
		}
	}
}
