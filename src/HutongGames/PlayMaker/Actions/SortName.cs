/*
 * Sorts the children of the FSM owner's target alphabetically by name when the state is entered.
 * It detaches every child, sorts them, reattaches them in that order, then finishes the action.
 */
using System.Collections.Generic;
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Logic)]
    public class SortName : FsmStateAction
    {
        public FsmOwnerDefault owner;

        private GameObject go;

        public SortName() { }

        public override void OnEnter()
        {
            // The target must be set before sorting, because SortChildrenByName reads go.
            go = Fsm.GetOwnerDefaultTarget(owner);
            SortChildrenByName();
        }

        public void SortChildrenByName()
        {
            // Only this list's count is used: the detach, sort and reattach pass below runs once
            // per original child.
            List<GameObject> children = new List<GameObject>();

            for (int i = 0; i < go.transform.childCount; i++)
            {
                children.Add(go.transform.GetChild(i).gameObject);
            }

            foreach (GameObject child in children)
            {
                List<Transform> transforms = new List<Transform>();

                // Walking backwards keeps the remaining indices valid while children are detached.
                for (int j = go.transform.childCount - 1; j >= 0; j--)
                {
                    Transform tt = go.transform.GetChild(j);
                    transforms.Add(tt);
                    tt.parent = null;
                }

                // string.CompareTo is culture-sensitive, so "apple", "Banana", "cherry" sort in
                // that order despite case.
                transforms.Sort(delegate(Transform t1, Transform t2) { return t1.name.CompareTo(t2.name); });

                foreach (Transform tt in transforms)
                {
                    // Each reattached transform goes to the end of the child list, so sibling
                    // order follows the sorted list.
                    tt.parent = go.transform;
                }
            }

            Finish();
        }
    }
}
