/*
 * An empty popup panel whose whole behaviour comes from PopUpPanel.
 */
using UnityEngine;

public class PopUpHeroListSortViewer : PopUpPanel {
}
