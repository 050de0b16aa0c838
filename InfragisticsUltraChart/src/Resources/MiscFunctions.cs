using System;
using System.Drawing;


namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for MiscFunctions.
	/// </summary>
	public class MiscFunctions
	{
		/// <summary>
		/// This function is used to Darken The Colror.
		/// </summary>
		/// <param name="color">Color </param>
		/// <param name="percent">percent</param>
		///<returns>Darken Color</returns>
		public static Color DarkenColor(Color color, double percent)
		{
			
			// Each channel is scaled by (1 - percent), so percent 0.25 turns R=200 into 150; the
			// int cast truncates toward zero.
			int red = (int)( color.R- (color.R * percent) );
			int green = (int)( color.G- (color.G * percent) );
			int blue = (int)( color.B- (color.B * percent) );

			
			// A percent above 1 makes channels negative and a negative percent pushes them past
			// 255, so each channel is clamped to 0..255 before Color.FromArgb, which throws on
			// values outside that range.
			if(red < 0)
				red = 0;
			if(red > 255)
				red = 255;
			if(green < 0)
				green = 0;
			if(green > 255)
				green = 255;
			if(blue < 0)
				blue = 0;
			if(blue > 255)
				blue = 255;

			// Alpha is carried over unchanged; only the colour channels are darkened.
			Color darker = Color.FromArgb(color.A, red , green , blue );
			return darker;
		}

		/// <summary>
		/// This fucntion is used to Lighten The Color.
		/// </summary>
		/// <param name="color">Color.</param>
		/// <param name="percent">Percent.</param>
		///<returns>Lighten Color.</returns>
		public static Color LightenColor(Color color, double percent)
		{
			// Each channel is scaled by (1 + percent), so percent 0.5 turns R=100 into 150 and
			// R=200 into 300, which is then clamped to 255.
			int red = (int)( color.R+ (color.R * percent) );
			int green = (int)( color.G+ (color.G * percent) );
			int blue = (int)( color.B+ (color.B * percent) );

			// Clamping keeps Color.FromArgb from throwing when percent is large or below -1.
			if(red < 0)
				red = 0;
			if(red > 255)
				red = 255;
			if(green < 0)
				green = 0;
			if(green > 255)
				green = 255;
			if(blue < 0)
				blue = 0;
			if(blue > 255)
				blue = 255;

			Color lighter = Color.FromArgb(color.A, red , green , blue );
			return lighter;
		}


		/// <summary>
		/// This function is used to Brighten the Color.
		/// </summary>
		/// <param name="color">Color.</param>
		/// <param name="factor">Factor.</param>
		///<returns>Brighten Color</returns>
		public static Color BrightenColor(Color color, int factor)
		{
			// The factor is added to every channel, so factor 40 turns (100, 230, 10) into (140,
			// 255, 50) after clamping; a negative factor darkens.
			int red = (int)color.R + factor;
			int green = (int)color.G + factor;
			int blue = (int)color.B + factor;

			if(red < 0)
				red = 0;
			if(red > 255)
				red = 255;
			if(green < 0)
				green = 0;
			if(green > 255)
				green = 255;
			if(blue < 0)
				blue = 0;
			if(blue > 255)
				blue = 255;

			Color brighter = Color.FromArgb(color.A, red , green , blue  );
			return brighter;
		}

        /// <summary>
        /// This function is used to Sort the object
        /// </summary>
        /// <param name="orderParam">OrderParam.</param>
        ///<returns>Sorted OrderParam.</returns>
		public static int[] GetSortedOrderDateTime(System.DateTime[] orderParam)
		{		
			// An empty array gives right = -1, and the recursive sort then reads
			// orderParam[indexer[-1]] and throws.
			return GetSortedOrderDateTime(orderParam, 0, orderParam.Length - 1);
		}

        /// <summary>
        /// This function is used to Sort the object.
        /// </summary>
        /// <param name="orderParam">OrderParam.</param>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        ///<returns>Sorted OrderParam.</returns>
		public static int[] GetSortedOrderDateTime(System.DateTime[] orderParam, int left, int right)
		{
			// The result maps each rank to an original index; positions outside left..right keep
			// their identity index.
			int[] indexer = new int[orderParam.Length];
			for (int ii = 0; ii < indexer.Length; ii++)
				indexer[ii] = ii;
			RecursiveSortDateTime(ref indexer, orderParam, left, right);
			return indexer;
		}

        /// <summary>
        /// This function is used to Sort using revursion.
        /// </summary>
        /// <param name="indexer">Indexer.</param>
        /// <param name="orderParam">OrderParam.</param>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
		public static void RecursiveSortDateTime(ref int[] indexer, System.DateTime[] orderParam, int left, int right)
		{
			// This is a quicksort over indexes that leaves orderParam untouched and orders it
			// descending, so the largest value's index comes first.
			int ii = left, jj = right, temp;
			// The pivot is taken from the middle slot of the current range, read through the
			// indexer.
			IComparable pivot = orderParam[indexer[(left + right) / 2]];
			while (ii <= jj)
			{
				// The ii < right and jj > left limits keep the scans inside the range when no
				// element stops them.
				while (orderParam[indexer[ii]].CompareTo(pivot) > 0 && ii < right)
					ii++;
				while (pivot.CompareTo(orderParam[indexer[jj]]) > 0 && jj > left)
					jj--;
				// Equal elements are swapped as well, so the order among ties is not kept.
				if (ii <= jj)
				{
					temp = indexer[ii];
					indexer[ii] = indexer[jj];
					indexer[jj] = temp;
					ii++;
					jj--;
				}
			}
			// Each side is only sorted again when it still holds more than one slot.
			if (left < jj)
				RecursiveSortDateTime(ref indexer, orderParam, left, jj);
			if (ii < right)
				RecursiveSortDateTime(ref indexer, orderParam, ii, right);
		}

        /// <summary>
        /// This function is used to Sort the Object.
        /// </summary>
        /// <param name="orderParam">OrderParam</param>
        ///<returns>Sorted OrderParam.</returns>
		public static int[] GetSortedOrderDouble(double[] orderParam)
		{		
			return GetSortedOrderDouble(orderParam, 0, orderParam.Length - 1);
		}

        /// <summary>
        /// This function is used to Sort the Object.
        /// </summary>
        /// <param name="orderParam">OrderParam.</param>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        ///<returns>Sorted OrderParam.</returns>
		public static int[] GetSortedOrderDouble(double[] orderParam, int left, int right)
		{
			int[] indexer = new int[orderParam.Length];
			for (int ii = 0; ii < indexer.Length; ii++)
				indexer[ii] = ii;
			RecursiveSortDouble(ref indexer, orderParam, left, right);
			return indexer;
		}

        /// <summary>
        /// This function is used to Sort the Object using recursion.
        /// </summary>
        /// <param name="indexer">Indexer.</param>
        /// <param name="orderParam">OrderParam.</param>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
		public static void RecursiveSortDouble(ref int[] indexer, double[] orderParam, int left, int right)
		{
			// This is the same descending index quicksort as for dates, using > on doubles.
			int ii = left, jj = right, temp;
			double pivot = orderParam[indexer[(left + right) / 2]];
			while (ii <= jj)
			{
				// NaN compares false both ways, so a NaN in the data is not moved relative to the
				// pivot and the final order around it is undefined.
				while (orderParam[indexer[ii]] > pivot && ii < right)
					ii++;
				while (pivot > orderParam[indexer[jj]] && jj > left)
					jj--;
				if (ii <= jj)
				{
					temp = indexer[ii];
					indexer[ii] = indexer[jj];
					indexer[jj] = temp;
					ii++;
					jj--;
				}
			}
			if (left < jj)
				RecursiveSortDouble(ref indexer, orderParam, left, jj);
			if (ii < right)
				RecursiveSortDouble(ref indexer, orderParam, ii, right);
		}

        /// <summary>
        /// This function is used to Sort the Float Data.
        /// </summary>
        /// <param name="orderParam">OrderParam.</param>
        ///<returns>Sorted OrderParam.</returns>
		public static int[] GetSortedOrderFloat(float[] orderParam)
		{		
			// An empty array gives right = -1 and throws inside the recursive sort.
			return GetSortedOrderFloat(orderParam, 0, orderParam.Length - 1);
		}

        /// <summary>
        /// This function is used to Sort the Float Data.
        /// </summary>
        /// <param name="orderParam">Order Param.</param>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        ///<returns>Sorted OrderParam.</returns>
		public static int[] GetSortedOrderFloat(float[] orderParam, int left, int right)
		{
			int[] indexer = new int[orderParam.Length];
			for (int i = 0; i < indexer.Length; i++)
				indexer[i] = i;
			RecursiveSortFloat(ref indexer, orderParam, left, right);
			return indexer;
		}

        /// <summary>
        /// This function is used to Sort the Float Data using recursion.
        /// </summary>
        /// <param name="indexer">Indexer.</param>
        /// <param name="orderParam">OrderParam.</param>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
		public static void RecursiveSortFloat(ref int[] indexer, float[] orderParam, int left, int right)
		{
			// This is the same descending index quicksort as for doubles, using floats.
			int ii = left, jj = right, temp;
			float pivot = orderParam[indexer[(left + right) / 2]];
			while (ii <= jj)
			{
				while (orderParam[indexer[ii]] > pivot && ii < right)
					ii++;
				while (pivot > orderParam[indexer[jj]] && jj > left)
					jj--;
				if (ii <= jj)
				{
					temp = indexer[ii];
					indexer[ii] = indexer[jj];
					indexer[jj] = temp;
					ii++;
					jj--;
				}
			}
			if (left < jj)
				RecursiveSortFloat(ref indexer, orderParam, left, jj);
			if (ii < right)
				RecursiveSortFloat(ref indexer, orderParam, ii, right);
		}
	}
}
