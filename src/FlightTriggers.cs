using UnityEngine;

/// <summary>
/// The aircraft's mission triggers: entering a tagged trigger calls the current level's method for
/// it (the landing zone while the aircraft is inside it), and each pick-up shows its particle.
/// Untagged objects and the water are left to DeadTriggers.
/// </summary>
public class FlightTriggers : MonoBehaviour
{
	void OnTriggerEnter(Collider _obj)
	{
		GameManager manager = GameManager._manager;
		switch (_obj.tag)
		{
		case "Ring":
			if (manager._level4 != null)
			{
				manager._level4.CheckWin(_obj.gameObject);
				break;
			}
			// Level1 names its rings by their index; the last one wins the level.
			int ring = int.Parse(_obj.name);
			Destroy(_obj.gameObject);
			ShowParticle(manager.ringCollectParticle, manager.ringParticlePos);
			manager._level1.SetNextRing(ring);
			if (ring == manager._level1.triggers.Length - 1 && GameManager._gameState != GameState.gameFailed)
			{
				manager.OnLevelWIn();
			}
			break;
		case "Star":
			Destroy(_obj.gameObject);
			ShowParticle(manager.starCollectParticle, manager.starParticlePos);
			manager.starsScore += 200;
			if (manager._level4 != null)
			{
				manager._level4.OnStarCollection();
			}
			break;
		case "Booster":
			Destroy(_obj.gameObject);
			ShowParticle(manager.boostCollectParticle, manager.boostParticelPos);
			// FlightControllWithPhysics lets the boost run down and hides the trails again.
			StaticVariables.extraForce = 1.5f;
			manager.trailRendereObjs.SetActive(true);
			break;
		case "DropPoint":
			manager._level3.SetDropButton(_obj.gameObject);
			break;
		case "Fire":
			manager._level5.FireRescue();
			break;
		case "Rescue":
			manager._level5.RescueDrop();
			break;
		case "Target":
			manager._level5.FlightReached();
			break;
		}
	}

	void OnTriggerStay(Collider _obj)
	{
		if (_obj.tag == "Landing")
		{
			GameManager._manager._level2.CheckWin(_obj.gameObject);
		}
	}

	void ShowParticle(GameObject particle, GameObject place)
	{
		Instantiate(particle, place.transform.position, Quaternion.identity);
	}
}
