/*
 * Shows a scrollable pop-up with one slider piece for each entry in
 * AreaManager.Family_1_Buildings. OpenMenu sets saves.Pause, sets the PopOpen pref to 1, shows the
 * object and builds the pieces under an NGUI UIWrapContent. CloseMenu destroys the pieces and
 * undoes the pause and the flag, so each opening starts from an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenBuildingSlider : MonoBehaviour {

     public Save_score saves;

     public AreaManager AM;

   

     void Start()
     {
          AM = GameObject.Find("Car").GetComponent<AreaManager>();
          Holder = GameObject.Find("UIWrap Content");
          PanelHolder = GameObject.Find("Scroll View");
          // Start looks up its references before the object hides itself, so Holder, PanelHolder
          // and AM are ready for the first OpenMenu.
          this.gameObject.SetActive(false);
     }

     GameObject Holder;
     GameObject PanelHolder;

     public List<GameObject> SliderPieces = new List<GameObject>();

     public void SetupMenu()
     {
          Holder.GetComponent<UIWrapContent>().mChildren.Clear();
          for (int i = 0; i < AM.Family_1_Buildings.Count; i++)
          {
               GameObject temp = Instantiate(Resources.Load("BuildingSlider/BuildingSlider", typeof(GameObject))) as GameObject;
               // Zero-padding gives two-digit names such as 03 and 12, which sort as strings in
               // index order for up to 100 pieces.
               if (i < 10) { temp.transform.name = "0" + i; }
               else { temp.transform.name = i.ToString(); }
               temp.transform.parent = Holder.transform;
               // Pieces stack downward 150 units apart, so index 3 sits at y = -450.
               temp.transform.localPosition = new Vector3(0, (i * (-150)), 0);
               temp.transform.localScale = Vector3.one;
               SliderPieces.Add(temp);
          }

          Holder.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
          Holder.GetComponent<UIWrapContent>().WrapContent();
          PanelHolder.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
     }

     public void OpenMenu()
     {
          saves.Pause = true;
          PlayerPrefs.SetInt("PopOpen", 1);
          this.gameObject.SetActive(true);
          SetupMenu();
     }

     public void CloseMenu()
     {
          Holder.GetComponent<UIWrapContent>().ResetChildPositions();
          // The null check skips pieces already destroyed, and clearing the list keeps the next
          // SetupMenu from adding to old entries.
          for (int i = 0; i < SliderPieces.Count; i++) { if (SliderPieces[i] != null) { Destroy(SliderPieces[i]); } }
          SliderPieces.Clear();
          saves.Pause = false;
          PlayerPrefs.SetInt("PopOpen", 0);
          this.gameObject.SetActive(false);
     }

}
