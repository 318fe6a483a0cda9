// Index into HeroUIData._faceSpr: the face and its "Off" face
public enum eHeroFaceGrade
{
    Hero,
    Off
}
