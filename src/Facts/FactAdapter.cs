/*
 * List adapter that draws each fact row with its id, name, phone and status code, tinting name and
 * phone by status. GetView reuses a recycled row's view holder when it has one and otherwise
 * inflates the CreateFactView layout. It then rebinds every field from mitems at that position.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Graphics;

namespace mycalendar
{
    class FactAdapter : BaseAdapter<FactClass>
    {
        


        /// <summary>
        /// This is the caller's list itself, not a copy, so Count and the indexer read it live.
        /// </summary>
        public List<FactClass> mitems;
        private Context mContext;
        private int mRowLayout;

        //*****Change the BackGround color****//
        private int[] mAlternatingColors;

        public FactAdapter(Context context, int rowLayout, List<FactClass> items)
        {
            mitems = items;
            mContext = context;
            mRowLayout = rowLayout;

            //*****Change the BackGround color****//
            mAlternatingColors = new int[2] { 0xF2F2F2, 0xBFDDFF };
        }

        public override int Count
        {
            get { return mitems.Count; }
        }
        /// <summary>
        /// Returns the row position, not the database id; the id is shown in the row's txtid text
        /// instead.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }





        public override FactClass this[int position]
        {
            get { return mitems[position]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            DataViewHolder holder = null;
            View view = convertView;

            // A recycled view without a DataViewHolder tag is set aside, and a new row is
            // inflated.
            if (view != null)
                holder = view.Tag as DataViewHolder;
            if (holder == null)
            {
                //we should do the inflating
                view = Android.Views.LayoutInflater.From(mContext).Inflate(Resource.Layout.CreateFactView, null, false);
                

                holder = new DataViewHolder();
                holder.txtid = view.FindViewById<TextView>(Resource.Id.txtFactItemID);
                holder.txtName = view.FindViewById<TextView>(Resource.Id.etName);
                holder.txtPhone = view.FindViewById<TextView>(Resource.Id.etPhone);
                holder.txtActive = view.FindViewById<TextView>(Resource.Id.txtItemActive);
                view.Tag = holder;
                
            }
            
            //*****fill in your items***            
            holder.txtid.Text = Convert.ToString(mitems[position].id);
            holder.txtName.Text = mitems[position].Name;
            holder.txtPhone.Text = mitems[position].Phone;
            // The status is compared as text: 1 gives green, 2 orange, and 0 or any other value
            // white. Every branch sets both backgrounds, so a recycled row never keeps an earlier
            // fact's colour.
            holder.txtActive.Text = Convert.ToString(mitems[position].Active);

            ///***********vaze xrwma se Enable&Disable******///
            if (holder.txtActive.Text == "1")//Enable
            {                
                holder.txtName.SetBackgroundColor(Android.Graphics.Color.LightGreen);
                holder.txtPhone.SetBackgroundColor(Android.Graphics.Color.LightGreen);
            }
            else if(holder.txtActive.Text == "2")//Pending
            {
                holder.txtName.SetBackgroundColor(Android.Graphics.Color.Orange);
                holder.txtPhone.SetBackgroundColor(Android.Graphics.Color.Orange);
            }

            else//Disable
            {  
                holder.txtName.SetBackgroundColor(Android.Graphics.Color.White);
                holder.txtPhone.SetBackgroundColor(Android.Graphics.Color.White);
            }


            return view;
        }

        /// <summary>
        /// Builds an opaque colour from the red, green and blue bytes of a packed int, dropping its
        /// alpha byte.
        /// </summary>
        private Android.Graphics.Color GetColorFromInteger(int color)
        {
            return Android.Graphics.Color.Rgb(Color.GetRedComponent(color), Color.GetGreenComponent(color), Color.GetBlueComponent(color));
        }

        /// <summary>
        /// Holds the cached row views and is stored in the row's Tag. It derives from
        /// Java.Lang.Object so it can be set as a Java tag.
        /// </summary>
        public class DataViewHolder : Java.Lang.Object
        {
            public TextView txtid { get; set; }
            public TextView txtName { get; set; }
            public TextView txtPhone { get; set; }

            public TextView txtActive { get; set; }

        }
    }

}
