/*
 * Shows a whole number from 0 to 1023 twice: as decimal text in resultText and as ten DIP-switch
 * images, where dip_1 carries weight 1 and dip_10 carries weight 512. Keypad digits, the plus and
 * minus buttons, backspace and taps on each switch all edit resultText and then call Converte_Dip.
 * Converte_Dip parses the text back, splits it into the var_ bit flags and redraws every image.
 * Switch taps read those flags to decide whether to add or subtract, so Converte_Dip must run
 * after every text change to keep the flags current. Zera_dip returns everything to zero and is
 * the fallback when input overflows or runs out.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace GalriTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {

        /// <summary>
        /// Number of digits shown, 0 when the display holds the "0" placeholder; the keypad resets
        /// the page on a fifth digit, and the other handlers adjust this count to follow the digit
        /// count of the new text.
        /// </summary>
        int currentState;
        /// <summary>
        /// Running remainder while Converte_Dip removes powers of two, only meaningful inside that
        /// method.
        /// </summary>
        double firstNumber;
        /// <summary>
        /// Value parsed from resultText by the most recent Converte_Dip call.
        /// </summary>
        double number;
        /// <summary>
        /// Bit flags, 1 when that power of two is present in the last converted value and 0
        /// otherwise; the DIP click handlers read them to choose between subtracting and adding the
        /// weight.
        /// </summary>
        int var_512;
        int var_256;
        int var_128;
        int var_64;
        int var_32;
        int var_16;
        int var_8;
        int var_4;
        int var_2;
        int var_1;
        public MainPage()
        {
            // InitializeComponent runs first because it assigns resultText and the dip_ image
            // fields that Zera_dip writes to.
            InitializeComponent();

            Zera_dip();

        }

        /// <summary>
        /// Resets the page to its empty state: text "0", no digits counted, every switch image off
        /// and every bit flag cleared, so the next DIP tap adds its weight.
        /// </summary>
        public void Zera_dip()
        {
            //Estado 0 sem entrada, 1 num de 1 dig, 2 num de 2 dig, 3 num de 3 dig, 4 num de 4 dig
            currentState = 0;
            resultText.Text = "0";
            firstNumber = 0;
            number = 0;

            dip_1.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_2.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_3.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_4.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_5.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_6.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_7.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_8.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_9.Source = ImageSource.FromFile("Dip_OFF.png");
            dip_10.Source = ImageSource.FromFile("Dip_OFF.png");



            // The flags are cleared here as well because the DIP handlers read them directly
            // without parsing the text again.
            var_512 = 0;
            var_256 = 0;
            var_128 = 0;
            var_64 = 0;
            var_32 = 0;
            var_16 = 0;
            var_8 = 0;
            var_4 = 0;
            var_2 = 0;
            var_1 = 0;
        }

        /// <summary>
        /// Parses resultText and mirrors it onto the switches by greedy subtraction from the
        /// largest weight down. For 300, 512 fails, 256 fits leaving 44, 128 and 64 fail, 32 fits
        /// leaving 12, 16 fails, 8 fits leaving 4, 4 fits leaving 0, so dip_9, dip_6, dip_4 and
        /// dip_3 turn on. If the text does not parse, flags and images keep their previous values.
        /// </summary>
        public void Converte_Dip()
        {
            if (double.TryParse(resultText.Text, out number))
            {
                // Values above 1023 cannot be shown on ten switches, so the display wraps to 0 and
                // the tests below then turn every switch off; this is how 1023 plus one becomes 0.
                if (number > 1023)
                {
                    resultText.Text = "0";
                    currentState = 0;
                    number = 0;
                }
                firstNumber = number;

                // The tests must run in descending order so that each remainder is below the next
                // weight and each bit is decided exactly once.
                if (firstNumber >= 512)
                {
                    firstNumber = firstNumber - 512;
                    var_512 = 1;
                }
                else
                {
                    var_512 = 0;
                }
                if (firstNumber >= 256)
                {
                    firstNumber = firstNumber - 256;
                    var_256 = 1;
                }
                else
                {
                    var_256 = 0;
                }
                if (firstNumber >= 128)
                {
                    firstNumber = firstNumber - 128;
                    var_128 = 1;
                }
                else
                {
                    var_128 = 0;
                }
                if (firstNumber >= 64)
                {
                    firstNumber = firstNumber - 64;
                    var_64 = 1;
                }
                else
                {
                    var_64 = 0;
                }
                if (firstNumber >= 32)
                {
                    firstNumber = firstNumber - 32;
                    var_32 = 1;
                }
                else
                {
                    var_32 = 0;
                }
                if (firstNumber >= 16)
                {
                    firstNumber = firstNumber - 16;
                    var_16 = 1;
                }
                else
                {
                    var_16 = 0;
                }
                if (firstNumber >= 8)
                {
                    firstNumber = firstNumber - 8;
                    var_8 = 1;
                }
                else
                {
                    var_8 = 0;
                }
                if (firstNumber >= 4)
                {
                    firstNumber = firstNumber - 4;
                    var_4 = 1;
                }
                else
                {
                    var_4 = 0;
                }
                if (firstNumber >= 2)
                {
                    firstNumber = firstNumber - 2;
                    var_2 = 1;
                }
                else
                {
                    var_2 = 0;
                }
                if (firstNumber >= 1)
                {
                    firstNumber = firstNumber - 1;
                    var_1 = 1;
                }
                else
                {
                    var_1 = 0;
                }


                // dip_k shows the weight two to the power k minus one, so dip_3 reflects var_4 and
                // dip_10 reflects var_512.
                if (var_1 == 1)
                {
                    dip_1.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_1.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_2 == 1)
                {
                    dip_2.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_2.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_4 == 1)
                {
                    dip_3.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_3.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_8 == 1)
                {
                    dip_4.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_4.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_16 == 1)
                {
                    dip_5.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_5.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_32 == 1)
                {
                    dip_6.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_6.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_64 == 1)
                {
                    dip_7.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_7.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_128 == 1)
                {
                    dip_8.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_8.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_256 == 1)
                {
                    dip_9.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_9.Source = ImageSource.FromFile("Dip_OFF.png");
                }
                if (var_512 == 1)
                {
                    dip_10.Source = ImageSource.FromFile("Dip_ON.png");
                }
                else
                {
                    dip_10.Source = ImageSource.FromFile("Dip_OFF.png");
                }
            }
        }

        /// <summary>
        /// Appends the tapped button's Text as the next digit, treating a "0" display as empty so
        /// the first digit replaces it. A fifth digit is not appended and resets the whole page
        /// instead. Four digits above 1023, such as 1234, are appended and then wrapped to 0 by
        /// Converte_Dip.
        /// </summary>
        public void OnSelectNumber(object sender, EventArgs e)
        {
            var button = (Button)sender;

            if (resultText.Text == "0")
            {
                resultText.Text = "";
                currentState = 0;
            }
            currentState++; //soma 1 pra estado

            if (currentState < 5)
            {
                resultText.Text = resultText.Text + button.Text;
                Converte_Dip();
            }
            else
            {
                Zera_dip();
            }

        }


        public void OnSelectclear(object sender, EventArgs e)
        {
            Zera_dip();
        }

        /// <summary>
        /// Adds one to the value; an empty or zero display becomes "1" with one digit. Reaching 10,
        /// 100 or 1000 adds a digit to currentState, and 1023 becomes 1024, which Converte_Dip
        /// wraps to 0.
        /// </summary>
        public void OnSelectsoma(object sender, EventArgs e)//evento do botao de soma
        {
            if ((resultText.Text == "0") || (resultText.Text == ""))
            {
                currentState = 1;
                resultText.Text = "1";
            }
            else
            {
                double Num = Convert.ToDouble(resultText.Text) + 1;
                if (Num == 1)
                {
                    currentState++;
                }
                if (Num == 10)
                {
                    currentState++;
                }
                if (Num == 100)
                {
                    currentState++;
                }
                if (Num == 1000)
                {
                    currentState++;
                }
                resultText.Text = Convert.ToString(Num);
            }
            Converte_Dip();
        }

        /// <summary>
        /// Subtracts one; an empty or zero display wraps downward to 1023, the largest value, with
        /// four digits. Landing on 9, 99 or 999 removes a digit, and going from 1 to 0 drops the
        /// count from one to zero, matching the "0" placeholder.
        /// </summary>
        public void OnSelectsubtrai(object sender, EventArgs e)//evento do botao de subtracao
        {
            if ((resultText.Text == "0") || (resultText.Text == ""))
            {
                currentState = 4;
                resultText.Text = "1023";
            }
            else
            {
                double Num = Convert.ToDouble(resultText.Text) - 1;

                if (Num == 0)
                {
                    currentState--;
                }
                if (Num == 9)
                {
                    currentState--;
                }
                if (Num == 99)
                {
                    currentState--;
                }
                if (Num == 999)
                {
                    currentState--;
                }
                resultText.Text = Convert.ToString(Num);

            }
            Converte_Dip();
        }

        /// <summary>
        /// Removes the last digit: "123" becomes "12" and currentState goes from 3 to 2, while
        /// removing the only digit leaves state 0 and restores the "0" placeholder. When the value
        /// is 0 but currentState is still positive, as after typing a single 0, nothing changes;
        /// when currentState is 0 the page resets.
        /// </summary>
        public void OnSelectback(object sender, EventArgs e)//evento do botao backSpace
        {
            if (currentState > 0)
            {
                if (Convert.ToDouble(resultText.Text) > 0)
                {
                    string text = resultText.Text;

                    text = text.Substring(0, text.Length - 1);
                    resultText.Text = text;
                    currentState--;

                    if (currentState == 0)
                    {
                        resultText.Text = "0";
                    }
                    Converte_Dip();
                }
            }
            else
            {
                Zera_dip();
            }
        }

        /// <summary>
        /// Toggles weight 1: subtracts it when var_1 marks the bit as set and adds it otherwise, so
        /// the result differs from the old value in that bit alone. For text "6", var_1 is 0 and
        /// the result is "7".
        /// </summary>
        public void DIP_1_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_1 == 1)
            {
                valor = valor - 1;
            }
            else
            {
                valor = valor + 1;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            // The count is taken from the length of the new text because a toggle can add or
            // remove digits, and later keypad input relies on it to stop at four digits.
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Same toggle for weight 2: with "7", var_2 is 1, so the result is "5".
        /// </summary>
        public void DIP_2_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_2 == 1)
            {
                valor = valor - 2;
            }
            else
            {
                valor = valor + 2;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 4 toggle: "9" has var_4 at 0 and becomes "13", so currentState becomes 2.
        /// </summary>
        public void DIP_4_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_4 == 1)
            {
                valor = valor - 4;
            }
            else
            {
                valor = valor + 4;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 8 toggle: "13" is 8 plus 4 plus 1, so var_8 is 1 and the result is "5" with one
        /// digit.
        /// </summary>
        public void DIP_8_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_8 == 1)
            {
                valor = valor - 8;
            }
            else
            {
                valor = valor + 8;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 16 toggle: "100" is 64 plus 32 plus 4, so var_16 is 0 and the result is "116"
        /// with three digits.
        /// </summary>
        public void DIP_16_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_16 == 1)
            {
                valor = valor - 16;
            }
            else
            {
                valor = valor + 16;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 32 toggle: "100" has var_32 at 1 and becomes "68", so currentState drops to 2.
        /// </summary>
        public void DIP_32_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_32 == 1)
            {
                valor = valor - 32;
            }
            else
            {
                valor = valor + 32;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 64 toggle: "1000" is 512 plus 256 plus 128 plus 64 plus 32 plus 8, so var_64 is 1
        /// and the result is "936" with three digits.
        /// </summary>
        public void DIP_64_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_64 == 1)
            {
                valor = valor - 64;
            }
            else
            {
                valor = valor + 64;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 128 toggle: from "0" every flag is 0, so the result is "128" and currentState
        /// becomes 3.
        /// </summary>
        public void DIP_128_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_128 == 1)
            {
                valor = valor - 128;
            }
            else
            {
                valor = valor + 128;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 256 toggle: "300" has var_256 at 1 and becomes "44" with two digits.
        /// </summary>
        public void DIP_256_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_256 == 1)
            {
                valor = valor - 256;
            }
            else
            {
                valor = valor + 256;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }

        /// <summary>
        /// Weight 512 toggle: "511" has var_512 at 0 and becomes "1023", four digits and the
        /// largest value the switches can show.
        /// </summary>
        public void DIP_512_CLICK(object sender, EventArgs e)
        {
            double valor = Convert.ToDouble(resultText.Text);
            if (var_512 == 1)
            {
                valor = valor - 512;
            }
            else
            {
                valor = valor + 512;

            }
            string num = Convert.ToString(valor);
            resultText.Text = num;
            currentState = valor == 0 ? 0 : num.Length;

            Converte_Dip();
        }
    }

}
