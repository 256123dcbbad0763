/*
 * Chapter elements, each a lesson or a game with an ID, comparable by metadata.
 */
using UnityEngine;

namespace SelbeRio.Interface.CapitolInterface
{
	public enum CapElementType
	{
		LESSON,
		GAME
	}

	public interface IElement 
	{
		CapElementType getElementType();
		int getElementID();

		bool isSameElementMetadata(IElement b);
	}
}
