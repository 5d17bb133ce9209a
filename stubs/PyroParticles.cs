// Stand-in for the particle effects package (not its code): the effect scripts that the delegates
// in src/DigitalRuby/PyroParticles name, with no effect.
using UnityEngine;

namespace DigitalRuby.PyroParticles {

	public class FireProjectileScript : MonoBehaviour { }

	public class MeteorSwarmScript : MonoBehaviour { }
}
