using UnityEngine;
using System.Collections.Generic;
using Server.Data;
using System.Text;
using System;
using cross;
using Language;

public class NewCelue {
    public static NewCelue single;
    public ConfigClass config;
    public bool ContryA, RateA;
    private string contry=string.Empty;
    public NewCelue(){
        single=this;
    }
    public string Getcontry{
        get{
            return contry;
        }
    }
    public void init(){
        isContryA ();
        puanduanUsertype ();
        initReviewType ();
        initUsertype ();
        initVedio();
        chelue.teCelue();
        CleanTestContry();
        AD.ad.init();
    }
    string[] cstr=new string[]{"US","DE","FR","IT","ES","NL","DK"};
    public void isContryA(){
        if(!PlayerPrefs.HasKey("Contry")){
            GetConuntry ();
        }
        string pay_contry=config.Strategies.Video.PayCountry.ToLower();

        contry=PlayerPrefs.GetString("Contry");
        if(contry==null||contry==string.Empty){
            ContryA=false;
            RateA=false;
            return ;
        }

        if(pay_contry.IndexOf(contry)!=-1){
            ContryA=true;
        }
        
        string re_contry=config.Strategies.Review.TypeArr[0].Country.ToLower();
        if(re_contry.IndexOf(contry)!=-1){
            RateA=true;
        }
    }
    void puanduanUsertype(){
        VideoBean video=config.Strategies.Video;
        bool showStore=false;
        #if UNITY_EDITOR
        int toscTime=1;
        #else
        int toscTime=PlayerPrefs.GetInt("Tosc");
        #endif
        if(toscTime>video.OpenStoreTimes){
            showStore=true;
        }
        int hsales=PlayerPrefs.GetInt("hsales");
        if(hsales!=0){
            chelue.usertype=true;
            return;
        }
        
        int n=cross.model.LevelManager.GetLatestLevel();
        if(n>video.LevelReach){
            chelue.usertype=false;
            return;
        }
        bool mark=false;
        int dayc=chelue.dayanz();
        if(dayc>15){
            mark=false;
        }
        else if(ContryA){
            mark=true;
        }
        else
        {
            mark=false;
            if(dayc>4){
                if(showStore){
                    mark=true;
                }else
                    mark=false;
            }
        }
        chelue.usertype=mark;
    }
    static void GetConuntry(){
        if (ShareClass.IfNotAndroid()) {
            PlayerPrefs.SetString("Contry","tt");
            return;
        }
        string contry=ShareClass.GetISOCountryCode();
        if(contry!=null){
            contry=contry.ToLower();
        }
        PlayerPrefs.SetString("Contry",contry);
        if (!ShareClass.IfNotAndroid()) {
            int temp=UnityEngine.Random.Range(0,1000);
            int value=-1;
            if(single.IsTestWordContry())
            {
            	value=temp%4;
            	PlayerPrefs.SetInt("wordtest4_8",value);
            }
            if("in".Equals(contry))
            {
                //India HintDiscount
                value=temp%2;  //0不打折,1打折
                PlayerPrefs.SetInt("discounttype4_6",value);

                //印度多支付渠道A/B
                temp=UnityEngine.Random.Range(0,1000);
                value=temp%4;
                PlayerPrefs.SetInt("indiatest4_7",value);//0~3
            }
            if("ca".Equals(contry)||"gb".Equals(contry))
            {
                temp=UnityEngine.Random.Range(0,1000);
                value=temp%2;
                PlayerPrefs.SetInt("testluckwheel4_7",value);
            }
        } 
    }
    public int getRemindTimes(){
        PlayerPrefs.SetInt("remindversion4_0",0);
        return 0;
    }
    public string[] getUpdateContent(){
        string[] str=new string[3];
        PopupBean pop=config.Update.Popup;
        str[0]=pop.Title.getValue().ToUpper();

        str[1]=pop.Content.getValue();

        str[2]=pop.Button.getValue();
        return str;
    }
    public string GetAppid(){
        return config.Update.NewAppID;
    }
    public bool MulActive(){
        int usertype=PlayerPrefs.GetInt("usertype4_0");
        if(usertype>config.Strategies.LetterHints_enable){
            return false;
        }
        if(ShareClass.guan<30||ShareClass.guan==PlayerPrefs.GetInt("mulhintLV")){
            return false;
        }
        return true;
    }
    public bool fbactive(){
        int usertype=PlayerPrefs.GetInt("usertype4_0");
        if(usertype<config.Strategies.Facebook_enable){
            return true;
            
        }
        return false;
    }
    public bool Askactive(){
        int usertype=PlayerPrefs.GetInt("usertype4_0");
        if(usertype<config.Strategies.AskFriends_enable){
            return true;
        }
        return false;
    }
    
    public string getAskFrendcontent(){
        return config.Strategies.AskFriends_words.getValue()+"https://share.example/app";
    }
    public string getAskFrendImcontent(){
        string t=config.Strategies.AskFriends_words.getValue();
        int i=t.IndexOf(" #");
        if(i>=0)t=t.Substring(0,i);
        return t;
    }
    
    public bool isRemoveAds(){
        ShareClass.Radtype=0;

        if(PlayerPrefs.GetInt("hsales")!=0){
           
            return false;
        }
        RemoveADSBean removead=config.Strategies.RemoveADS;
        int removeTime=PlayerPrefs.GetInt("removePopTimes");
        if(removeTime>removead.PopupTimes){
           
            return false;}
        
       
        RemoveAdsitemBean removenum=removead.Nomal;
       
        string[] countrydata=removead.TestDate.Split('-');
        if(removead.TestCountry.ToLower()!="x"){
            if(contryInarr(removead.TestCountry.ToLower())&&
               DateTime.Now.Date>=Convert.ToDateTime(countrydata[0])&&
               DateTime.Now.Date<=Convert.ToDateTime(countrydata[1])){
                removenum=removead.Test;
            }
        }
       
        int llevel=PlayerPrefs.GetInt(ShareClass.AdsLArr[ShareClass.languageNow]);
        if(ShareClass.guan>llevel){
            string[] arr=removenum.Level.Split(',');
            for(int i=0,max=arr.Length;i<max;i++){
                int n=int.Parse(arr[i]);
                if(ShareClass.guan==(n-1)){
                    PlayerPrefs.SetInt(ShareClass.AdsLArr[ShareClass.languageNow],ShareClass.guan);
                    ShareClass.adday_level=ShareClass.guan;
                    return true;
                }
            }
        }
    
         int addayRec=PlayerPrefs.GetInt("RemAdsDay");
         
        int n_d=chelue.dayanz();
         if(n_d==addayRec){
             return false;
         }
         numberGame++;
         if(numberGame!=removenum.DayLevel){
             return false;
         }
         String[] genDay=removenum.Day.Split(',');
         for(int i=0;i<genDay.Length;i++)
         {
             int n_genday=int.Parse(genDay[i]);
             if(n_genday==n_d){
                PlayerPrefs.SetInt("RemAdsDay",n_d);
                 ShareClass.adday_level=n_d;
                 return true;
             }
         }
        return false;
    }
    public int GetInitCoins(){
        return 	Usertype.Init_Coins;
    }
    public int GethintPrice(){
        if(lucktime.single!=null&&lucktime.single.gameObject.activeSelf){
            return (int)(Usertype.Hint_Price*lucktime.single.hintc);
        }
        return Usertype.Hint_Price;
    } 
    public int GetLetterHintsCoins(int n){
        if(n>7)n=7;
        return Usertype.LetterHints_Coins4_7[n-4];
    }
     
    public int GetDefinition(int wordlenth){
        return Usertype.Definition0_7[wordlenth];
    }
    public int GetPackageReward(){
        for(int i=0,max=Usertype.Package_reward.Count;i<max;i++){
            string[] str=Usertype.Package_reward[i].Split(':');
            int fenzu=int.Parse(str[0]);
            if(ShareClass.Pack<=fenzu){
                string[] arr=str[1].Split('-');
                return UnityEngine.Random.Range(int.Parse(arr[0]),int.Parse(arr[1]));
            }
        }
        return UnityEngine.Random.Range(90,100);
    }
    public int getSpinCoin(){
        int m=UnityEngine.Random.Range(0,1000)%10;
        int max=Usertype.Spin_Reward.Count;
        int indexflag=0;
        for(int i=0;i<max;i++){
            indexflag+=Usertype.Spin_Reward[i].Prob;
            if(indexflag>m){
                string[] arr=Usertype.Spin_Reward[i].Coins.Split('-');
                return UnityEngine.Random.Range(int.Parse(arr[0]),int.Parse(arr[1]));
            }
        }
        return UnityEngine.Random.Range(90,120);
    }
    void initReviewType(){
        ReviewBean review=config.Strategies.Review;
        string CountryStr=review.TypeArr[0].Country.ToLower();
        if(contryInarr(CountryStr)){
            Rtype=0;
        }else if(ContryA){
            Rtype=1;
        }else{
            Rtype=2;
        }
    }
    int Rtype;
    public int getRtype(){
        if(PlayerPrefs.HasKey("rted")){
            return -1;
        }
        int levelNumber=ShareClass.guan+1;
        ReviewItemBean review=config.Strategies.Review.TypeArr[Rtype];
        string[] arr=review.Level.Split(',');
        for(int i=0,max=arr.Length;i<max;i++){
            if(levelNumber.ToString().Equals(arr[i])){
                if(ShareClass.guan<=PlayerPrefs.GetInt(ShareClass.RateLArr[ShareClass.languageNow])){
                    return -1;
                }
                string[] types=review.Type.Split(',');
                return int.Parse(types[i]);
            }
        }
        return -1;
    }
    public string getRcontent(int n){
        if(ShareClass.languageNow==LanguageType.English){// English
            return config.Strategies.Review.Content[n];	
        }else{

            string reviewKey = string.Format("Ratetext{0}", n);
            return LanguageService.Instance.GetStringByKey(reviewKey, string.Empty);
        }
        
    }
    int sendtype=0;
    public static int giftday=7;
    public void sentNotice(){
        if(config==null)return;
        int firstday=19*3600;

        int time=firstday-DateTime.Now.Hour*60*60;
        time-=DateTime.Now.Minute*60;
        time-=DateTime.Now.Second;
 
        if(UnityEngine.Random.value<=0.5f){
            time=ShareClass.launchTime.Hour*60*60-DateTime.Now.Hour*60*60;
            time-=DateTime.Now.Minute*60;
            time-=DateTime.Now.Second;
        }
         
		int hour=time/3600;
		time=time%3600;
		int minute=time/60;
		int second=time%60;
        NotificationBean notice=config.Strategies.Notification;
        string[] noticetime=notice.BarDays.Split(',');
        int n=noticetime.Length;
        for(int i=0;i<n;i++){
            int aday=int.Parse(noticetime[i]);
            TimeSpan ts=new TimeSpan(hour+aday*24,minute,second);
            tuisong.notice(aday,ts,getNoticeContent(aday));
        }
        if(ShareClass.IfNotAndroid())return;
        noticetime=notice.BannerDays.Split(',');
        n=noticetime.Length;
        for(int i=0;i<n;i++){
            int aday=int.Parse(noticetime[i]);
            TimeSpan ts=new TimeSpan(hour+aday*24,minute,second);
        }
        
    }
    private string getNoticeContent(int day){
        List<NotificationItemBean> noticelist=config.Strategies.Notification.Content;
        for(int i=0,max=noticelist.Count;i<max;i++){
            string times=noticelist[i].Days;
            if(intInarr(times,day)){
                int d=day;
                string str=noticelist[i].Sentence.getValue();
                sendtype=1;
                if(i==0)sendtype=3;
                if(i>1&&d<giftday)
                    giftday=d;
                d=i;

                if(i>2){
                    d=2;
                }
                if(d==1&&tuisong.tui_word==null){
                    str=noticelist[0].Sentence.getValue();
                    if(str.ToLower()!="x")return str;
                    d=0;
                }
                if(str.ToLower()=="x"){
                    str=LanguageService.Instance.GetStringByKey("tuisong"+d.ToString(), string.Empty);
                }
                if(d==1){
                    str=string.Format(str,tuisong.tui_word);   
                    Debug.Log (str);
                }
                return str;
            }
        }
        return string.Empty;
    }
    // An empty country (none reported) is in no list.
    private bool contryInarr(string arr){
        return contry!=string.Empty&&arr.IndexOf(contry)!=-1;
    }
    private bool intInarr(string arr,int day){
        string[] str=arr.Split(',');
        for(int i=0,max=str.Length;i<max;i++){
            if(day==int.Parse(str[i]))
                return true;
        }
        return false;
    }
    Usertype Usertype=null;
    void initUsertype(){

        if(chelue.usertype){
            Usertype=config.Strategies.User_type.Pay_User;
        }else{
            Usertype=config.Strategies.User_type.NoPay_User;
        }
    }




    //New Inapp=======
    public int[] bwcoin(int length){
        int[] Bw=new int[2];//0,show,1 score
        BonusWordBean b_w=config.Strategies.BonusWord;
        if(b_w.TestBWCountry.ToLower()!="x"){
            string contryName=b_w.TestBWCountry.ToLower();
            string[] timeatr=b_w.TestBWTime.Split('-');
            if(contryInarr(contryName)){
                if(DateTime.Now.Date>=Convert.ToDateTime(timeatr[0])){
                    if(DateTime.Now.Date<=Convert.ToDateTime(timeatr[1])){
                        Bw[0]=b_w.TestBWCoins_Show;
                        Bw[1]=b_w.TestBW2_7[length-2];
                        return Bw;
                    }
                }
            }
        }
        if(ShareClass.languageNow==LanguageType.English){
            Bw[0]=b_w.BWCoins_EN_Show;
            if(length<3){
                Bw[1]=0;
            }else{
                Bw[1]=b_w.EnglishBW3_7[length-3];
            }
            return Bw;
        }
        else
        {
            Bw[0]=b_w.BWCoins_OtherL_Show;
            if(length<5){
                Bw[1]=b_w.OtherLBW2_3_4;
            }else{
                Bw[1]=b_w.OtherLBW5_6_7;
            }
            return Bw;
        }
    }
    private void initVedio(){
        VideoBean videoBean=config.Strategies.Video;
        List<VideoitemBean> viarr;
        int n=chelue.dayanz();
        if(chelue.usertype){
            chelue.freecoin=videoBean.Paycoin;
            viarr=videoBean.Pay;
            
        }else{
            chelue.freecoin=videoBean.NoPaycoin;
            viarr=videoBean.NoPay;
        }
        for(int i=0,max=viarr.Count;i<max;i++){
            
        if(viarr[i].Days>n){
            chelue.freetime=viarr[i].Time_Interval;
            chelue.freenumb=viarr[i].Times;

            break;
        }
        }
        int day=PlayerPrefs.GetInt("indiatest4_7");
        if(day==2||day==3){
            chelue.freetime=0;
            chelue.freenumb=100;
            chelue.freecoin=20;
        }
        if(day==1||day==3){
            IndiaTest=true;
        }
    }
    public static bool IndiaTest=false;
    public  int ToSpecialCoin{

        get{
            if(PlayerPrefs.GetInt("hsales")==0){
                specialTime=1500;
                return 200;
            }else{
                specialTime=1200;
                return 500;
            }
            
        }
        
    }
    public int specialTime=0;
    public static void IsbigR(){
        int hsales=PlayerPrefs.GetInt("hsales");
        if(hsales>0){
            int n=PlayerPrefs.GetInt("buynums4_4")+1;
            PlayerPrefs.SetInt("buynums4_4",n);
            if(PlayerPrefs.HasKey("buytypebig"))return;
            if(n>2||(hsales>=4&&hsales<9)||(hsales>12&&hsales<16)){
                PlayerPrefs.SetInt("buytypebig",1);
            }   
        }
    }
    public int speAdd(int n){
        List<PriceItemBean> arr=new List<PriceItemBean>();
        if(PlayerPrefs.HasKey("buytypebig")){
            arr=config.Strategies.Special_Offer_LargePayUser.getValue(n);
        }else{
            arr=config.Strategies.SpecialOffer.getValue(n);
        }
        
        int m=UnityEngine.Random.Range(0,10);
        int max=arr.Count;

        int indexflag=0;
        for(int i=0;i<max;i++){
            indexflag+=arr[i].Prob;
            if(m<indexflag){
                return i;
            }
        }
        return 0;
    }
    public int getSpewCoin(){
        SpecialWordBean spewBean=config.Strategies.SpecialWord;
        string spewStr=spewBean.TestCountry.ToLower();
        if(spewStr!="x"){
            string[] strs=spewBean.TestTime.Split('-');
            if(contryInarr(spewStr)){
                if(DateTime.Now.Date>=Convert.ToDateTime(strs[0])){
                    if(DateTime.Now.Date<=Convert.ToDateTime(strs[1])){

                        return getspewc(spewBean.Test);
                    }
                }
            }
        }
        return getspewc(spewBean.Set);
    }
    private int getspewc(List<SpecialWorditemBean> arr){
        for(int i=0,max=arr.Count;i<max;i++){
            if(ShareClass.guan<arr[i].Level){
                return arr[i].Coins;
            }
        }
        return 2;
    }


    //2.8==luckywheel

    private LuckyWheelBean luckwheel{
        get{
            return config.Strategies.LuckyWheel;
        }
    }
    public bool LuckWheelActive(){
        if(contry!=luckwheel.Country.ToLower()&&luckwheel.Country!="1" && PlayerPrefs.GetInt("testluckwheel4_7")==0){
            return false;
        }
        int usertype=PlayerPrefs.GetInt("usertype4_0");
        if(luckwheel.Enable>=usertype&&ShareClass.guan>=30&&ShareClass.languageNow==LanguageType.English){
             LuckyWheel.PerLevelSpinReport();
            return true;
        }
        return false;
    }
    public int LuckSelect(){
        int total=PlayerPrefs.GetInt("luckywheeltotal");
        PlayerPrefs.SetInt("luckywheeltotal",total+1);
        int c=total%luckwheel.RepeatRange;
        for(int i=0;i<luckwheel.Strategy.Count;i++){
            if(c<luckwheel.Strategy[i].RollTimes){
                int ite=luckwheel.Strategy[i].seletItem();
                return luckwheel.Probability[ite].GetNum();
            }
        }
        return luckwheel.Probability[0].GetNum();
    }
    public int luckwheelCost{
        get{
            return luckwheel.Cost;
        }
    }

    private SkiplevelBean skip{
        get{
            return config.Strategies.SkipLevel;
        }
    }
    public int skipCoin(){
        return skip.SkipLevelsCoins;
    }
    public bool SkipLevelActive(int n){
        int usertype=PlayerPrefs.GetInt("usertype4_0");
        if(skip.SkipLevelsEnable>usertype&&n>4&&ShareClass.guan<(cross.model.LevelManager.GetLevelProvider().GetTotalLevelCount()-1)){
            return true;
        }
        return false;
    }
        
    public List<int> skipnum(int L,int w){
        List<int> skipdata=skip.SkipLevelsTimes_Letter_Words_X;
        List<int> thresholds=new List<int>();
        for(int i=0;i<skipdata.Count;i++){
            thresholds.Add(skipdata[i]*L*w);
        }
        return thresholds;
    }


    public DateTime DiscountStoptime(){   //return Time;
        int d=config.Strategies.Test_India_HintDiscount_V4_6;
        if(d==0)d=20100901;
        int year=d/10000;
        int m=d%10000;
        int month=m/100;
        int day=d%100;
        
        DateTime dt=Convert.ToDateTime(year+"-"+String.Format("{0:D2}",month)+"-"+String.Format("{0:D2}",day)+" 23:59:59");
        return dt;
    }


    public bool IsTestWordContry(){
        string testCountries=config.Strategies.Test_Level_TestCountry_V4_8.ToLower();
        string[] str=testCountries.Split(',');
        string country=PlayerPrefs.GetString("Contry");
        for(int i=0;i<str.Length;i++){
            if(country.Equals(str[i])){
                return true;
            }
        }
        return false;
    }
    void CleanTestContry(){
        if(!IsTestWordContry()){
            if(PlayerPrefs.GetInt("wordtest4_8")>0){
                PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
                PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
                
            }
            PlayerPrefs.DeleteKey("wordtest4_8");
        }
    }
    int numberGame=0;
}
