/*
 * Parses tab-separated crafting recipes from the Resources text asset Data/CraftData and hands
 * them to ItemsSetup. The work is spread over frames: it waits eleven frames, then loads at step
 * 10, sizes ingredient arrays at step 50, reads results and list tags at step 100, and fills
 * ingredients and publishes at step 200. Each line is one recipe: a result type, then type and
 * count pairs, then an optional RecipeList.
 */
using UnityEngine;

public class DataLoader : MonoBehaviour {

	public CraftingRecipe[] recipes;

	string[] strLines;
	string[] strLine;
	int k;
	int t;
	bool loading;


	void Awake () {
	}

	void Update () {

		if (!loading) {
			t++;
			if (t > 10) {
				loading = true;
			}
		}

		if (loading) {
			k++;
			if (k == 10) {
				TextAsset craftData = Resources.Load ("Data/CraftData") as TextAsset;
				strLines = craftData.text.Split ('\n');
				recipes = new CraftingRecipe[strLines.Length]; 

				for (int i = 0; i < recipes.Length; i++) {
					strLine = strLines [i].Split ('\t');
					recipes [i] = new CraftingRecipe ();
				}
			}

			if (k == 50) {
				for (int i = 0; i < strLines.Length; i++) {
					strLine = strLines [i].Split ('\t');
					// With 5 fields, for example Stone, Wood, 2, Stone, 1, the recipe gets (5 − 1)
					// / 2 = 2 ingredients; an extra list field makes 6, and integer division still
					// gives 2.
					recipes [i].ingredients = new CraftingIngredient[(strLine.Length - 1) / 2];
				}
			}

			if (k == 100) {
				for (int i = 0; i < strLines.Length; i++) {
					strLine = strLines [i].Split ('\t');
					recipes [i].resultItem = (ItemType)System.Enum.Parse (typeof (ItemType), strLine [0]);
					// An even field count means a trailing RecipeList name is present.
					if (strLine.Length % 2 == 0) {
						recipes [i].recipeList = (RecipeList)System.Enum.Parse (typeof (RecipeList), strLine [strLine.Length - 1]);
					}
				}
			}

			if (k == 200) {
				for (int j = 0; j < strLines.Length; j++) {
					strLine = strLines [j].Split ('\t');
					for (int i = 0; i < (strLine.Length - 1) / 2; i++) {
						recipes [j].ingredients [i] = new CraftingIngredient ();
						// Ingredient i occupies fields 2i+1 for the type and 2i+2 for the count.
						recipes [j].ingredients [i].type = (ItemType)System.Enum.Parse (typeof (ItemType), strLine [i * 2 + 1]);
						recipes [j].ingredients [i].count = int.Parse (strLine [i * 2 + 2]);
					}
				}
				ItemsSetup.Instance.recipes = recipes;
			}
		}
	}
}
