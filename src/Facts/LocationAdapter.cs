/*
 * List adapter for location rows, showing each name with its id in the EditLocationview layout.
 * For a new row, GetView inflates the layout and tags it with a holder; for a recycled row, it
 * reuses the tagged holder. It then rebinds both texts from mitems.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace mycalendar
{
    class LocationAdapter : BaseAdapter<LocationClass>
    {

        public List<LocationClass> mitems;
        private Context mContext;


        /// <summary>
        /// The rowLayout argument is not kept; every row uses EditLocationview.
        /// </summary>
        public LocationAdapter(Context context, int rowLayout, List<LocationClass> items)
        {
            mitems = items;
            mContext = context;
        }
        public override int Count
        {
            get { return mitems.Count; }
        }
        /// <summary>
        /// Returns the position, not the location's database id.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override LocationClass this[int position]
        {
            get { return mitems[position]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            DataViewHolder holder = null;

            if (convertView == null)
            {
                convertView = Android.Views.LayoutInflater.From(mContext).Inflate(Resource.Layout.EditLocationview, null, false);
                holder = new DataViewHolder();
                holder.txtLocationName = convertView.FindViewById<TextView>(Resource.Id.txtFactLocationItem);
                holder.txtID = convertView.FindViewById<TextView>(Resource.Id.txtLocationID);                
                
                convertView.Tag = holder;
            }
            else
                holder = convertView.Tag as DataViewHolder;

            // Both texts are set on every call, so a reused row shows only the current location.
            holder.txtLocationName.Text = mitems[position].LocationName;
            holder.txtID.Text = Convert.ToString(mitems[position].id);
            
            return convertView;
        }

        /// <summary>
        /// Tag payload for cached row views; deriving from Java.Lang.Object lets it be stored in
        /// the view's Tag.
        /// </summary>
        public class DataViewHolder : Java.Lang.Object
        {
            public TextView txtLocationName { get; set; }
            public TextView txtID { get; set; }
            
        }
    }
}
