// Gives a finished SkillEffect back to UIEffectProxy.
public delegate void PutSkillEffect(SkillEffect effect);
