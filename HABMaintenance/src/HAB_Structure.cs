/*
 * Two small holders for hierarchy entries: HAB_Data keeps an id, description, priority and parent
 * id in public fields, and HAB_List_Data exposes only the id and parent id, set once by its
 * constructor.
 */
namespace DrameVia
{
    class HAB_Data
    {
        public string Hab_HierarchyId;
        public string Hab_Description;
        public int Hab_Priority;
        public string Hab_HierarchyId_p;

        public HAB_Data(string HierarchyId, string Description, int Priority, string HierarchyId_p)
        {
            Hab_HierarchyId = HierarchyId;
            Hab_Description = Description;
            Hab_Priority = Priority;
            Hab_HierarchyId_p = HierarchyId_p;
        }

    }

    class HAB_List_Data
    {
        private string _Hab_HierarchyId;
        private string _Hab_ParentHierarchyId;

        public string Hab_HierarchyId
        {
            get { return _Hab_HierarchyId; }
            // The setter body is empty, so assignments are discarded and the getter keeps
            // returning the constructor value.
            set { }
        }

        public string Hab_ParentHierarchyId
        {
            get { return _Hab_ParentHierarchyId; }
            set { }
        }

        public HAB_List_Data(string HierarchyId, string ParentHierarchyId)
        {
            _Hab_HierarchyId = HierarchyId;
            _Hab_ParentHierarchyId = ParentHierarchyId;
        }

    }

}
