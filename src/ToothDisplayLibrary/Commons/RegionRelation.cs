/*
 * Holds a pair of ToothRegion values, a region and a related region, behind plain get and set
 * properties.
 */
using ToothDisplayLibrary.Regions;

namespace ToothDisplayLibrary.Commons
{
    public class RegionRelation
    {
        private ToothRegion _Region;

        public ToothRegion Region
        {
            get { return _Region; }
            set { _Region = value; }
        }
        private ToothRegion _RelationRegion;

        public ToothRegion RelationRegion
        {
            get { return _RelationRegion; }
            set { _RelationRegion = value; }
        }
        public RegionRelation()
        { }

        /// <summary>
        /// Sets both regions at once; neither argument is checked, so a null is stored as given.
        /// </summary>
        public RegionRelation(ToothRegion region,ToothRegion regionRelation)
        {
            Region = region;
            RelationRegion = regionRelation;
        }

    }
}
