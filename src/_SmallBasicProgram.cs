/// <summary>
/// Runs a trading game: the player starts with 1000 money and no wood, iron or oil, then buys and
/// sells these goods at four shops on a map, where prices are rolled at random. _Main sets the
/// starting state, prints the rules, draws the map and sends every button press to clicked, which
/// drives the rest of the game. clicked first checks for a loss or a win. It then turns the Play
/// button into four shop buttons and a set of label buttons. On a shop press it charges for travel,
/// rolls new prices and runs a buy or sell dialogue in the text window. All game state lives in
/// static fields shared by the two methods, and the label buttons are rebuilt after each trade so
/// they show the current money and stock.
/// </summary>
internal sealed class _SmallBasicProgram
    {
	/// <summary>
	/// Player's cash. It starts at 1000, loses 100 on each move to another shop, loses price times
	/// amount on a purchase and gains it on a sale. clicked ends the game when it is at or below 0,
	/// or at or above 1000000.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive money;
	/// <summary>
	/// Name of the shop the player is at. The starting value "Shop" matches none of the names "Shop
	/// 1" to "Shop 4", so the first shop press always counts as a move and is charged.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive currentshop;
	/// <summary>
	/// invwood, inviron and invoil are the counts held of each good. All three start at 0, rise by
	/// the amount bought and fall by the amount sold.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive invwood;
	static Microsoft.SmallBasic.Library.Primitive inviron;
	static Microsoft.SmallBasic.Library.Primitive invoil;
	/// <summary>
	/// Name of the shop whose button was pressed last. clicked compares it with currentshop to
	/// decide whether the press is a move to a different shop.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive shopclicked;
	/// <summary>
	/// Control name returned by AddButton. clicked compares Controls.LastClickedButton with this
	/// and with the other button fields to find which button was pressed.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive playbutton;
	static Microsoft.SmallBasic.Library.Primitive imagepath;
	static Microsoft.SmallBasic.Library.Primitive image;
	static Microsoft.SmallBasic.Library.Primitive width;
	static Microsoft.SmallBasic.Library.Primitive height;
	/// <summary>
	/// Name of the button behind the current press. It is read once at the top of clicked, and
	/// every branch tests against it.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive buttonclicked;
	/// <summary>
	/// button1 to button4 are the four shop buttons. They are created only when Play is pressed, so
	/// before that no press can match them.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive button1;
	static Microsoft.SmallBasic.Library.Primitive button2;
	static Microsoft.SmallBasic.Library.Primitive button3;
	static Microsoft.SmallBasic.Library.Primitive button4;
	/// <summary>
	/// The money and stock counts are shown as button captions at x 50, with y values of 50, 80,
	/// 110 and 140. A press on one of them matches no branch past the win and loss checks.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive moneybutton;
	static Microsoft.SmallBasic.Library.Primitive woodbutton;
	static Microsoft.SmallBasic.Library.Primitive ironbutton;
	static Microsoft.SmallBasic.Library.Primitive oilbutton;
	static Microsoft.SmallBasic.Library.Primitive youareherebutton;
	/// <summary>
	/// Set to 1 after a move has rolled new prices. It is cleared once the price list is shown and
	/// the answer is read, so the list and the buy/sell prompt appear once per move.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive loaded;
	/// <summary>
	/// Unit prices at the current shop, rolled again on each move: wood 2 to 20, iron 5 to 40, oil
	/// 9 to 80.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive woodprice;
	static Microsoft.SmallBasic.Library.Primitive ironprice;
	static Microsoft.SmallBasic.Library.Primitive oilprice;
	/// <summary>
	/// Hint text shown next to each price. It is chosen by comparing the price with 10 for wood, 20
	/// for iron and 40 for oil.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive pricegoodwood;
	static Microsoft.SmallBasic.Library.Primitive pricegoodiron;
	static Microsoft.SmallBasic.Library.Primitive pricegoodoil;
	/// <summary>
	/// Player's answer to the buy/sell prompt. It keeps its value between presses, and only a move
	/// to a new shop asks for it again.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive buyorsell;
	/// <summary>
	/// Item name and amount for a purchase, read from the text window during the buy dialogue.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive itemofinterestbuy;
	static Microsoft.SmallBasic.Library.Primitive numberbuy;
	/// <summary>
	/// Item name and amount for a sale, read during the sell dialogue.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive itemofinterestsell;
	static Microsoft.SmallBasic.Library.Primitive numbersell;
	/// <summary>
	/// Sets up the game and registers the click handler. After this, state changes only through
	/// clicked.
	/// </summary>
	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		// Starting state: 1000 money, empty stock, and shop names that cannot match a real shop,
		// so the first shop press is always treated as a move.
		money = ((Microsoft.SmallBasic.Library.Primitive)1000);
		currentshop = ((Microsoft.SmallBasic.Library.Primitive)"Shop");
		invwood = ((Microsoft.SmallBasic.Library.Primitive)0);
		inviron = ((Microsoft.SmallBasic.Library.Primitive)0);
		invoil = ((Microsoft.SmallBasic.Library.Primitive)0);
		// "none" matches no shop name. It is replaced as soon as a shop button is pressed.
		shopclicked = ((Microsoft.SmallBasic.Library.Primitive)"none");
		// The rules are printed to the text window. The same window is later used for the buy and
		// sell prompts.
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Welcome To Trader!"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"First pick a shop"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Then using this console type in 'buy', 'sell' or a random word when you are not interested in the shops stock"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Then type in what item you want to buy/sell"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Then type in how many of those items you want to buy/sell!"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Then pick another shop and sell of your stock for a higher price!"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Each time you visit a shop it will cost 100 money!"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Your mission is earn 1 Million money and to not go bankrupt"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Good luck!"));
		// Play is the only button at the start. Pressing it in clicked removes it and creates the
		// shop and label buttons.
		playbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"Play"), ((Microsoft.SmallBasic.Library.Primitive)400), ((Microsoft.SmallBasic.Library.Primitive)300));
		// The map is loaded from the program's own folder. The graphics window is then sized to the
		// image's own width and height, so the button coordinates used later assume that image.
		imagepath = Microsoft.SmallBasic.Library.Program.Directory + ((Microsoft.SmallBasic.Library.Primitive)"/world.png");
		image = Microsoft.SmallBasic.Library.ImageList.LoadImage(imagepath);
		width = Microsoft.SmallBasic.Library.ImageList.GetWidthOfImage(image);
		height = Microsoft.SmallBasic.Library.ImageList.GetHeightOfImage(image);
		// The window takes the exact size of the image.
		Microsoft.SmallBasic.Library.GraphicsWindow.Width = width;
		Microsoft.SmallBasic.Library.GraphicsWindow.Height = height;
		// The map is drawn at the top-left corner, so it fills the window sized just above.
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawImage(image, ((Microsoft.SmallBasic.Library.Primitive)0), ((Microsoft.SmallBasic.Library.Primitive)0));
		// From here on, every button press runs clicked, whichever button it was.
		Microsoft.SmallBasic.Library.Controls.ButtonClicked += new Microsoft.SmallBasic.Library.SmallBasicCallback(clicked);
		// Waits in the text window if it is open, before EndProgram runs.
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
	/// <summary>
	/// Handles every button press in a fixed order: the loss and win checks, the Play setup, a move
	/// to a new shop with a price roll, then the buy or sell dialogue. Because the end checks come
	/// first, a loss or win caused by a trade or a travel fee is only detected on the next press.
	/// </summary>
	internal static void clicked()
	{
		// LastClickedButton gives the name of the pressed button, which is compared with the
		// stored button fields below.
		buttonclicked = Microsoft.SmallBasic.Library.Controls.LastClickedButton;
		// Loss test. Money at or below zero ends the game, for example after the 100 travel fee is
		// paid from exactly 100.
		if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((money <= ((Microsoft.SmallBasic.Library.Primitive)0)))))
		{
			Microsoft.SmallBasic.Library.Sound.PlayBellRing();
			Microsoft.SmallBasic.Library.GraphicsWindow.ShowMessage(((Microsoft.SmallBasic.Library.Primitive)"You lose"), ((Microsoft.SmallBasic.Library.Primitive)"Message"));
			Microsoft.SmallBasic.Library.Program.End();
		}
		// Win test. Money at or above 1000000 ends the game with a win message.
		if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((money >= ((Microsoft.SmallBasic.Library.Primitive)1000000)))))
		{
			Microsoft.SmallBasic.Library.Sound.PlayBellRing();
			Microsoft.SmallBasic.Library.GraphicsWindow.ShowMessage(((Microsoft.SmallBasic.Library.Primitive)"You win!"), ((Microsoft.SmallBasic.Library.Primitive)"Message"));
			Microsoft.SmallBasic.Library.Program.End();
		}
		// Play press: the Play button is removed and the map buttons are placed at fixed pixel
		// positions. The label buttons start as "Money: 1000" and three stock counts of 0.
		if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == playbutton))))
		{
			Microsoft.SmallBasic.Library.Sound.PlayChime();
			Microsoft.SmallBasic.Library.Controls.Remove(playbutton);
			button1 = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"Shop 1"), ((Microsoft.SmallBasic.Library.Primitive)550), ((Microsoft.SmallBasic.Library.Primitive)180));
			button2 = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"Shop 2"), ((Microsoft.SmallBasic.Library.Primitive)350), ((Microsoft.SmallBasic.Library.Primitive)250));
			button3 = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"Shop 3"), ((Microsoft.SmallBasic.Library.Primitive)400), ((Microsoft.SmallBasic.Library.Primitive)400));
			button4 = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"Shop 4"), ((Microsoft.SmallBasic.Library.Primitive)175), ((Microsoft.SmallBasic.Library.Primitive)250));
			// Each label caption is built as text plus the current value. A later update removes
			// the button and adds a new one at the same position.
			moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
			woodbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Wood In Inventory: ") + invwood)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)80));
			ironbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Iron In Inventory: ") + inviron)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)110));
			oilbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Oil In Inventory: ") + invoil)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)140));
		}
		// Everything below runs only for one of the four shop buttons. Presses on labels or on the
		// marker skip it.
		if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button1))) || (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button2))) || (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button3))) || (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button4)))))))
		{
			// Each shop button sets shopclicked to its caption text. That text is then compared
			// with currentshop.
			if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button1))))
			{
				Microsoft.SmallBasic.Library.Sound.PlayChimes();
				shopclicked = ((Microsoft.SmallBasic.Library.Primitive)"Shop 1");
			}
			if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button2))))
			{
				Microsoft.SmallBasic.Library.Sound.PlayChimes();
				shopclicked = ((Microsoft.SmallBasic.Library.Primitive)"Shop 2");
			}
			if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button3))))
			{
				Microsoft.SmallBasic.Library.Sound.PlayChimes();
				shopclicked = ((Microsoft.SmallBasic.Library.Primitive)"Shop 3");
			}
			if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button4))))
			{
				Microsoft.SmallBasic.Library.Sound.PlayChimes();
				shopclicked = ((Microsoft.SmallBasic.Library.Primitive)"Shop 4");
			}
			// Only a move to a different shop charges the fee, moves the marker and rolls prices.
			// Pressing the current shop again skips this block and leaves loaded at 0. The stored
			// buyorsell answer and the old prices are then used without a new prompt.
			if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((shopclicked != currentshop))))
			{
				// The fee is taken before money is checked, so money can drop below zero. For
				// example, 50 becomes -50, and the loss check ends the game on the next press.
				money = money - ((Microsoft.SmallBasic.Library.Primitive)100);
				// Button captions here act as the money and stock display. A caption is changed by
				// removing the button and adding a new one with the same text layout at the same
				// place. moneybutton must be replaced, not added again, or the old money label would
				// stay underneath.
				Microsoft.SmallBasic.Library.Controls.Remove(moneybutton);
				moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button1))))
				{
					// youareherebutton marks where the player is. On the first visit it has never been
					// assigned. Later visits remove the old marker before placing a new one 30
					// pixels below the chosen shop.
					Microsoft.SmallBasic.Library.Controls.Remove(youareherebutton);
					youareherebutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"You Are Here"), ((Microsoft.SmallBasic.Library.Primitive)550), ((Microsoft.SmallBasic.Library.Primitive)210));
					currentshop = ((Microsoft.SmallBasic.Library.Primitive)"Shop 1");
					// Setting loaded here makes the price list and prompt below run for this move.
					loaded = ((Microsoft.SmallBasic.Library.Primitive)1);
				}
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button2))))
				{
					Microsoft.SmallBasic.Library.Controls.Remove(youareherebutton);
					youareherebutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"You Are Here"), ((Microsoft.SmallBasic.Library.Primitive)350), ((Microsoft.SmallBasic.Library.Primitive)280));
					currentshop = ((Microsoft.SmallBasic.Library.Primitive)"Shop 2");
					loaded = ((Microsoft.SmallBasic.Library.Primitive)1);
				}
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button3))))
				{
					Microsoft.SmallBasic.Library.Controls.Remove(youareherebutton);
					youareherebutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"You Are Here"), ((Microsoft.SmallBasic.Library.Primitive)400), ((Microsoft.SmallBasic.Library.Primitive)430));
					currentshop = ((Microsoft.SmallBasic.Library.Primitive)"Shop 3");
					loaded = ((Microsoft.SmallBasic.Library.Primitive)1);
				}
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buttonclicked == button4))))
				{
					Microsoft.SmallBasic.Library.Controls.Remove(youareherebutton);
					youareherebutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)"You Are Here"), ((Microsoft.SmallBasic.Library.Primitive)175), ((Microsoft.SmallBasic.Library.Primitive)280));
					currentshop = ((Microsoft.SmallBasic.Library.Primitive)"Shop 4");
					loaded = ((Microsoft.SmallBasic.Library.Primitive)1);
				}
				// Each price is set to 1 first, so each while loop below runs at least once and
				// draws a fresh price.
				woodprice = ((Microsoft.SmallBasic.Library.Primitive)1);
				ironprice = ((Microsoft.SmallBasic.Library.Primitive)1);
				oilprice = ((Microsoft.SmallBasic.Library.Primitive)1);
				// GetRandomNumber(20) gives a whole number from 1 to 20, and the loop draws again
				// until the result is at least 2, so wood costs 2 to 20. The iron and oil loops
				// work the same way with 40 and 5, and with 80 and 9.
				while ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((woodprice < ((Microsoft.SmallBasic.Library.Primitive)2)))))
				{
					woodprice = Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)20));
                }
                while ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((ironprice < ((Microsoft.SmallBasic.Library.Primitive)5)))))
                {
                    ironprice = Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)40));
                }
                while ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((oilprice < ((Microsoft.SmallBasic.Library.Primitive)9)))))
                {
                    oilprice = Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)80));
                }
                // For whole-number prices, the three branches cover every wood price: 11 to 20 is
                // good for selling, 2 to 9 is good for buying, and 10 is neutral. For example, a
                // roll of 14 gives "Good price for selling".
                if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((woodprice >= ((Microsoft.SmallBasic.Library.Primitive)11)))))
                {
                    pricegoodwood = ((Microsoft.SmallBasic.Library.Primitive)"Good price for selling");
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((woodprice <= ((Microsoft.SmallBasic.Library.Primitive)9)))))
                {
                    pricegoodwood = ((Microsoft.SmallBasic.Library.Primitive)"Good price for buying");
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((woodprice == ((Microsoft.SmallBasic.Library.Primitive)10)))))
                {
                    pricegoodwood = ((Microsoft.SmallBasic.Library.Primitive)"Neutral Price");
                }
                // Iron is split at 20: 21 to 40 is good for selling, 5 to 19 is good for buying,
                // and 20 is neutral.
                if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((ironprice >= ((Microsoft.SmallBasic.Library.Primitive)21)))))
                {
                    pricegoodiron = ((Microsoft.SmallBasic.Library.Primitive)"Good price for selling");
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((ironprice <= ((Microsoft.SmallBasic.Library.Primitive)19)))))
                {
                    pricegoodiron = ((Microsoft.SmallBasic.Library.Primitive)"Good price for buying");
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((ironprice == ((Microsoft.SmallBasic.Library.Primitive)20)))))
                {
                    pricegoodiron = ((Microsoft.SmallBasic.Library.Primitive)"Neutral Price");
                }
                // Oil is split at 40: 41 to 80 is good for selling, 9 to 39 is good for buying,
                // and 40 is neutral.
                if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((oilprice >= ((Microsoft.SmallBasic.Library.Primitive)41)))))
                {
                    pricegoodoil = ((Microsoft.SmallBasic.Library.Primitive)"Good price for selling");
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((oilprice <= ((Microsoft.SmallBasic.Library.Primitive)39)))))
                {
                    pricegoodoil = ((Microsoft.SmallBasic.Library.Primitive)"Good price for buying");
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((oilprice == ((Microsoft.SmallBasic.Library.Primitive)40)))))
                {
                    pricegoodoil = ((Microsoft.SmallBasic.Library.Primitive)"Neutral Price");
                }
            }
            // Runs once after each move. It lists the three prices with their hints and reads the
            // buy/sell answer. The answer is read only here.
            if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((loaded == ((Microsoft.SmallBasic.Library.Primitive)1)))))
            {
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" "));
                Microsoft.SmallBasic.Library.TextWindow.WriteLine((((((Microsoft.SmallBasic.Library.Primitive)"Welcome To ") + currentshop) + ((Microsoft.SmallBasic.Library.Primitive)"!"))));
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((((((Microsoft.SmallBasic.Library.Primitive)"Wood = ") + woodprice) + ((Microsoft.SmallBasic.Library.Primitive)" per unit    ")) + pricegoodwood)));
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((((((Microsoft.SmallBasic.Library.Primitive)"Iron = ") + ironprice) + ((Microsoft.SmallBasic.Library.Primitive)" per unit    ")) + pricegoodiron)));
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((((((Microsoft.SmallBasic.Library.Primitive)"Oil = ") + oilprice) + ((Microsoft.SmallBasic.Library.Primitive)" per unit    ")) + pricegoodoil)));
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Please type in 'buy', 'sell', or 'cancel'"));
                // Read waits until the player enters a line, so the handler does not return until
                // then.
                buyorsell = Microsoft.SmallBasic.Library.TextWindow.Read();
                // Clearing the flag stops a later press on the same shop from showing the list and
                // prompt again.
                loaded = ((Microsoft.SmallBasic.Library.Primitive)0);
            }
            // Only an exact "buy" or "sell" starts a dialogue. Any other answer, including
            // 'cancel', reaches the final else.
            if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buyorsell == ((Microsoft.SmallBasic.Library.Primitive)"buy")))))
            {
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Please type in 'wood', 'oil' or 'iron'"));
                // An item name other than wood, iron or oil matches no branch, so nothing is
                // bought and no message is shown.
                itemofinterestbuy = Microsoft.SmallBasic.Library.TextWindow.Read();
                if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((itemofinterestbuy == ((Microsoft.SmallBasic.Library.Primitive)"wood")))))
                {
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Please type in how much wood you want to buy"));
                    numberbuy = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
                    // The cost is the unit price times the amount typed. Buying 12 wood at 7 needs
                    // at least 84 money and leaves money reduced by 84. The check allows money to
                    // fall to exactly zero, and refuses an amount below zero.
                    if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((money >= (woodprice * numberbuy)) && (numberbuy >= ((Microsoft.SmallBasic.Library.Primitive)0))))))
                    {
                        // Money and stock change together from the same numberbuy, so total cost
                        // always equals price times the amount added to stock.
                        money = money - (woodprice * numberbuy);
                        invwood = invwood + numberbuy;
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine((((((Microsoft.SmallBasic.Library.Primitive)"Thank you for buying ") + numberbuy) + ((Microsoft.SmallBasic.Library.Primitive)" wood"))));
                        // All four labels are rebuilt, even though only money and one stock count
                        // changed. Each Remove comes before an AddButton at the same coordinates,
                        // which keeps the layout fixed.
                        Microsoft.SmallBasic.Library.Controls.Remove(moneybutton);
                        moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
                        Microsoft.SmallBasic.Library.Controls.Remove(woodbutton);
                        woodbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Wood In Inventory: ") + invwood)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)80));
                        Microsoft.SmallBasic.Library.Controls.Remove(ironbutton);
                        ironbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Iron In Inventory: ") + inviron)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)110));
                        Microsoft.SmallBasic.Library.Controls.Remove(oilbutton);
                        oilbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Oil In Inventory: ") + invoil)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)140));
                    }
                    else
                    {
                        // This message also appears for a negative amount, because the same test
                        // rejects it.
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"You don't have enough money"));
                    }
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((itemofinterestbuy == ((Microsoft.SmallBasic.Library.Primitive)"iron")))))
                {
                    // The iron purchase works like the wood one, using ironprice and inviron. For
                    // example, 3 iron at 25 costs 75.
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Please type in how much iron you want to buy"));
                    numberbuy = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
                    if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((money >= (ironprice * numberbuy)) && (numberbuy >= ((Microsoft.SmallBasic.Library.Primitive)0))))))
                    {
                        money = money - (ironprice * numberbuy);
                        inviron = inviron + numberbuy;
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine((((((Microsoft.SmallBasic.Library.Primitive)"Thank you for buying ") + numberbuy) + ((Microsoft.SmallBasic.Library.Primitive)" iron"))));
                        Microsoft.SmallBasic.Library.Controls.Remove(moneybutton);
                        moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
                        Microsoft.SmallBasic.Library.Controls.Remove(woodbutton);
                        woodbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Wood In Inventory: ") + invwood)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)80));
                        Microsoft.SmallBasic.Library.Controls.Remove(ironbutton);
                        ironbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Iron In Inventory: ") + inviron)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)110));
                        Microsoft.SmallBasic.Library.Controls.Remove(oilbutton);
                        oilbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Oil In Inventory: ") + invoil)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)140));
                    }
                    else
                    {
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"You don't have enough money"));
                    }
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((itemofinterestbuy == ((Microsoft.SmallBasic.Library.Primitive)"oil")))))
                {
                    // The oil purchase works like the wood one, using oilprice and invoil. For
                    // example, 4 oil at 50 needs at least 200 money.
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Please type in how much oil you want to buy"));
                    numberbuy = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
                    if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((money >= (oilprice * numberbuy)) && (numberbuy >= ((Microsoft.SmallBasic.Library.Primitive)0))))))
                    {
                        money = money - (oilprice * numberbuy);
                        invoil = invoil + numberbuy;
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine((((((Microsoft.SmallBasic.Library.Primitive)"Thank you for buying ") + numberbuy) + ((Microsoft.SmallBasic.Library.Primitive)" oil"))));
                        Microsoft.SmallBasic.Library.Controls.Remove(moneybutton);
                        moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
                        Microsoft.SmallBasic.Library.Controls.Remove(woodbutton);
                        woodbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Wood In Inventory: ") + invwood)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)80));
                        Microsoft.SmallBasic.Library.Controls.Remove(ironbutton);
                        ironbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Iron In Inventory: ") + inviron)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)110));
                        Microsoft.SmallBasic.Library.Controls.Remove(oilbutton);
                        oilbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Oil In Inventory: ") + invoil)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)140));
                    }
                    else
                    {
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"You don't have enough money"));
                    }
                }
            }
            else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((buyorsell == ((Microsoft.SmallBasic.Library.Primitive)"sell")))))
            {
                // Sell dialogue: it reads an item name, then an amount. An unknown item name
                // matches no branch, so nothing changes and no message is shown.
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Please type in 'wood', 'oil' or 'iron'"));
                itemofinterestsell = Microsoft.SmallBasic.Library.TextWindow.Read();
                if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((itemofinterestsell == ((Microsoft.SmallBasic.Library.Primitive)"wood")))))
                {
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"How much wood do you want to sell?"));
                    numbersell = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
                    // A sale is allowed only if the stock held is at least the amount typed, and
                    // the amount is not below zero. Selling 5 iron at 30 adds 150 money and takes
                    // 5 from the iron count.
                    if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((invwood >= numbersell) && (numbersell >= ((Microsoft.SmallBasic.Library.Primitive)0))))))
                    {
                        // Stock falls and money rises by the amount times this shop's current
                        // price. Profit comes from selling where the rolled price is higher than
                        // where the goods were bought. For example, 10 wood bought at 4 costs 40,
                        // and sold at 15 it brings 150.
                        invwood = invwood - numbersell;
                        money = money + (numbersell * woodprice);
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine((((((Microsoft.SmallBasic.Library.Primitive)"Thank you for selling ") + numbersell) + ((Microsoft.SmallBasic.Library.Primitive)" wood"))));
                        Microsoft.SmallBasic.Library.Controls.Remove(moneybutton);
                        moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
                        Microsoft.SmallBasic.Library.Controls.Remove(woodbutton);
                        woodbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Wood In Inventory: ") + invwood)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)80));
                        Microsoft.SmallBasic.Library.Controls.Remove(ironbutton);
                        ironbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Iron In Inventory: ") + inviron)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)110));
                        Microsoft.SmallBasic.Library.Controls.Remove(oilbutton);
                        oilbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Oil In Inventory: ") + invoil)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)140));
                    }
                    else
                    {
                        // This message also appears for a negative amount, because the same test
                        // rejects it.
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"You don't have enough wood"));
                    }
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((itemofinterestsell == ((Microsoft.SmallBasic.Library.Primitive)"iron")))))
                {
                    // The iron sale works like the wood one, using inviron and ironprice.
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"How much iron do you want to sell?"));
                    numbersell = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
                    if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((inviron >= numbersell) && (numbersell >= ((Microsoft.SmallBasic.Library.Primitive)0))))))
                    {
                        inviron = inviron - numbersell;
                        money = money + (numbersell * ironprice);
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine((((((Microsoft.SmallBasic.Library.Primitive)"Thank you for selling ") + numbersell) + ((Microsoft.SmallBasic.Library.Primitive)" iron"))));
                        Microsoft.SmallBasic.Library.Controls.Remove(moneybutton);
                        moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
                        Microsoft.SmallBasic.Library.Controls.Remove(woodbutton);
                        woodbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Wood In Inventory: ") + invwood)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)80));
                        Microsoft.SmallBasic.Library.Controls.Remove(ironbutton);
                        ironbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Iron In Inventory: ") + inviron)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)110));
                        Microsoft.SmallBasic.Library.Controls.Remove(oilbutton);
                        oilbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Oil In Inventory: ") + invoil)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)140));
                    }
                    else
                    {
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"You don't have enough iron"));
                    }
                }
                else if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((itemofinterestsell == ((Microsoft.SmallBasic.Library.Primitive)"oil")))))
                {
                    // The oil sale works like the wood one, using invoil and oilprice. For
                    // example, selling 2 oil at 60 adds 120.
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"How much oil do you want to sell?"));
                    numbersell = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
                    if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((invoil >= numbersell) && (numbersell >= ((Microsoft.SmallBasic.Library.Primitive)0))))))
                    {
                        invoil = invoil - numbersell;
                        money = money + (numbersell * oilprice);
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine((((((Microsoft.SmallBasic.Library.Primitive)"Thank you for selling ") + numbersell) + ((Microsoft.SmallBasic.Library.Primitive)" oil"))));
                        Microsoft.SmallBasic.Library.Controls.Remove(moneybutton);
                        moneybutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Money: ") + money)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)50));
                        Microsoft.SmallBasic.Library.Controls.Remove(woodbutton);
                        woodbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Wood In Inventory: ") + invwood)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)80));
                        Microsoft.SmallBasic.Library.Controls.Remove(ironbutton);
                        ironbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Iron In Inventory: ") + inviron)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)110));
                        Microsoft.SmallBasic.Library.Controls.Remove(oilbutton);
                        oilbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((((Microsoft.SmallBasic.Library.Primitive)"Oil In Inventory: ") + invoil)), ((Microsoft.SmallBasic.Library.Primitive)50), ((Microsoft.SmallBasic.Library.Primitive)140));
                    }
                    else
                    {
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"You don't have enough oil"));
                    }
                }
            }
            else
            {
                // Reached for any answer other than buy or sell. Nothing changes, and because the
                // answer is kept, pressing the same shop again shows this message again until the
                // player moves.
                Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Please pick another shop"));
            }
        }
    }
}
